/*
 * Appends one timestamped, titled line per call to a file named for the current day under Log in
 * the program directory.
 */
using System;
using System.IO;

namespace ZENDARIX.Project.Utils.Log
{
    /// <summary>
    /// 日志帮助类：每天一个文件，写在程序目录的 Log 文件夹下
    /// </summary>
    public class LogHelper
    {
        private static readonly object locker = new object();

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="content">内容</param>
        /// <param name="title">标题</param>
        public static void WriteLog(string content, string title)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Log");
            // The lock stops concurrent writers in this process from colliding on the same day's
            // file.
            lock (locker)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 【" + title + "】" + content + Environment.NewLine);
            }
        }
    }
}
