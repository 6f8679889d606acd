/*
 * Parses appsettings.json from the program directory once, on first use of the class, and answers
 * dotted-path lookups and host rewrites from that parsed JSON.
 */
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

        /// <summary>
        /// 按设置 HostMap（主机名 → 本机基地址）改写请求地址；没有对应项的主机原样返回
        /// </summary>
        public static string MapHost(string url)
        {
            Uri uri = new Uri(url);
            string baseAddress = settings["HostMap"]?[uri.Host]?.ToString();
            // Trailing slashes are trimmed because PathAndQuery starts with '/', and the original
            // scheme and port are dropped in favour of the mapped base address.
            return baseAddress == null ? url : baseAddress.TrimEnd('/') + uri.PathAndQuery;
        }
    }
}
