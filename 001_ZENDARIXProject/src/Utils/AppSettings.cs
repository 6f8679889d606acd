using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace ZENDARIX.Project.Utils
{
    /// <summary>
    /// 读取程序目录下的 appsettings.json
    /// </summary>
    public class AppSettings
    {
        private static readonly JObject settings = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.json")));

        /// <summary>
        /// 按路径取值，如 "ConnectionStrings.DbContext"；没有时返回 null
        /// </summary>
        public static string Get(string path)
        {
            return settings.SelectToken(path)?.ToString();
        }
    }
}
