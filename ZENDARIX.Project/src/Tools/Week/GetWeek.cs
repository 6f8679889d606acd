/*
 * Week arithmetic on DateTime, where Sunday is day 0: it counts the weeks in a year, steps back to
 * the Sunday before a date, numbers a date's week, and finds this week's Monday. All methods are
 * static and keep no state. The ones without a date argument read the system clock, so their
 * results change with the current day and keep its time of day.
 */
using System;

namespace ZENDARIX.Project.Tools.Week
{
    public class GetWeek
    {

        /// <summary>
        /// 获取周
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public static int MaxWeekOfYear(int year)
        {
            // Only years 1 to 9999 are accepted, which is the range DateTime can hold; any other
            // year throws before a date is built.
            if (year < 1 || year > 9999)
                throw new ArgumentException("illegal year", "year");
            // Weeks in this count end on Saturday, so the first, partial week runs from 1 January
            // to the first Saturday, and firstWeekDays is 0 when the year starts on a Sunday.
            // Example: a 365-day year starting on a Friday (5) gives firstWeekDays 2, residueDays
            // 363, and weeks 1 + 51 + 1 = 53.
            int days = DateTime.IsLeapYear(year) ? 366 : 365;
            //该年第一天值
            DayOfWeek dayOfWeek = new DateTime(year, 1, 1).DayOfWeek;
            //该年第一周天数
            int firstWeekDays = (7 - Convert.ToInt32(dayOfWeek)) % 7;
            //剩余天数
            int residueDays = days - firstWeekDays;
            //该年总周数
            int weeks = (firstWeekDays % 7 == 0 ? 0 : 1);
            weeks += residueDays / 7;
            weeks += (residueDays % 7 == 0 ? 0 : 1);
            return weeks;
        }




        /// <summary>
        /// 获取当前日期之前最近的周日
        /// </summary>     
        public static DateTime FirstDateOfWeek(int year, int week)
        {
            // Goes back as many days as the day number, so a Wednesday (3) moves 3 days earlier to
            // Sunday.
            DateTime nowDate = DateTime.Now;
            int dw = (int)DateTime.Now.DayOfWeek;
            // On a Sunday the result is the Sunday one week earlier, never today.
            if (dw == 0)
            {
                nowDate = nowDate.AddDays(-7);
            }
            else
            {
                nowDate = nowDate.AddDays(-dw);
            }
            return nowDate;
        }

        /// <summary>
        /// 获取指定日期之前最近的周日
        /// </summary>     
        public static DateTime FirstDateOfWeek(int year, int week,DateTime time)
        {
            DateTime nowDate = time;
            // Same stepping as the overload above, but it starts from the given time and keeps
            // that time's time of day.
            int dw = (int)time.DayOfWeek;
            if (dw == 0)
            {
                nowDate = nowDate.AddDays(-7);
            }
            else
            {
                nowDate = nowDate.AddDays(-dw);
            }
            return nowDate;
        }

        /// <summary>
        /// 获取日期为一年中的第几周
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static int DatePart(DateTime dt)
        {
            // bweek_day moves back to the Saturday before dt. That Saturday's day of year, rounded
            // up to whole weeks, counts the weeks already finished. Example: a Wednesday with
            // DayOfYear 10 goes back 4 days to DayOfYear 6, ceil(6/7) = 1, plus 1 gives week 2.
            int week_day = Convert.ToInt32(dt.DayOfWeek);
            int bweek_day = -1 * (week_day + 1);
            // When that Saturday falls in the previous year, dt lies in the year's first week.
            if (dt.AddDays(bweek_day).Year < dt.Year)
            {
                return 1;
            }
            int bweek_day_of_year = dt.AddDays(bweek_day).DayOfYear;

            int Remainder = bweek_day_of_year / 7;
            if (bweek_day_of_year % 7 != 0)
            {
                Remainder += 1;
            }
            // Sunday is not incremented, so it shares its number with the Monday to Saturday
            // before it, and weeks here run from Monday to Sunday.
            if (week_day != 0)
            {
                return Remainder + 1;
            }
            else
            {
                return Remainder;
            }
        }





        /// <summary>
        /// 得到本周周一的日期
        /// </summary>
        /// <returns></returns>
        public static DateTime GetThisWeekMonday()
        {
            // Sunday steps back six days, because weeks here start on Monday.
            DateTime now = DateTime.Now;
            DateTime ThisWeekMonday = DateTime.Now;

            switch (now.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    ThisWeekMonday = now;
                    break;
                case DayOfWeek.Tuesday:
                    ThisWeekMonday = now.AddDays(-1);
                    break;
                case DayOfWeek.Wednesday:
                    ThisWeekMonday = now.AddDays(-2);
                    break;
                case DayOfWeek.Thursday:
                    ThisWeekMonday = now.AddDays(-3);
                    break;
                case DayOfWeek.Friday:
                    ThisWeekMonday = now.AddDays(-4);
                    break;
                case DayOfWeek.Saturday:
                    ThisWeekMonday = now.AddDays(-5);
                    break;
                case DayOfWeek.Sunday:
                    ThisWeekMonday = now.AddDays(-6);
                    break;
            }
            return ThisWeekMonday;
        }


    }
}
