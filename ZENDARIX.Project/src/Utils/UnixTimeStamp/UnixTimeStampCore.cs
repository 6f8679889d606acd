/*
 * Converts between millisecond Unix timestamps and local DateTime values. Each is measured from 1
 * January 1970 UTC and converted with the machine's time zone at the given date, so daylight
 * saving time is taken into account.
 */
using System;

namespace ZENDARIX.Project.Utils.UnixTimeStamp
{
    /// <summary>
    /// Unix时间戳的使用学习，获取当前时间戳
    /// </summary>
    public class UnixTimeStampCore
    {
        /// <summary>
        /// 将毫秒级Unix时间戳转换为c# DateTime时间格式
        /// </summary>
        /// <param name="timeStamp">毫秒级时间戳</param>
        /// <returns>DateTime</returns>
        public static DateTime GetTime(string timeStamp)
        {
            return DateTime.UnixEpoch.AddMilliseconds(Convert.ToDouble(timeStamp)).ToLocalTime();
           
        }



        /// <summary>
        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time"> 时间</param>
        /// <returns>long</returns>
        public static long ConvertDateTimeInt(System.DateTime time)
        {
            System.DateTime startTime = DateTime.UnixEpoch;
            // Inverse of GetTime: the span from the epoch to the time in UTC in milliseconds,
            // rounded by Convert.ToInt64.
            return Convert.ToInt64((time.ToUniversalTime() - startTime).TotalMilliseconds);
            //TimeZone --- .NET Framework 中的 TimeZone 类可帮助您为任何时区做这些时间换算。例如：北京时间转日本时间；Framework 还提供 TimeZoneInfo.ConvertTime 方法。
            //CurrentTimeZone属性得到当前机器的时区，每年这个值大约变化两次(显示日光节约时间)。
            // ToLocalTime() 根据本地时区转换时间变量 (DateTime) 的值。
        }



        /// <summary>
        /// 将Unix时间戳格式Long类型 long timeStamp = 1520222264789/1000转换为c# DateTime时间格式
        /// </summary>
        /// <param name="timeStamp">long类型时间</param>
        /// <returns></returns>
        public static DateTime GetDateTime(string timeStamp)
        {
            DateTime dateTimeStart = DateTime.UnixEpoch;
            // Integer division drops the milliseconds, and the seconds are then turned into ticks.
            // Example: "1520222264789" becomes 1520222264 seconds, then 15202222640000000 ticks.
            long lTime = long.Parse(timeStamp) / 1000 * TimeSpan.TicksPerSecond;
            TimeSpan toNow = new TimeSpan(lTime);
            DateTime dateTime = dateTimeStart.Add(toNow).ToLocalTime();
            return dateTime;
        }

    }
}
