/*
 * Keeps overtime and leave entries per person. Each row points back to its origin through Source
 * and SourceType, and splits its duration into weekday, rest-day and holiday amounts. CreateTime
 * is when the row was written, while RecodDate is the date the entry counts toward in monthly
 * reports. Source is a string, so ids from any source type fit in one column.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
   public class AM_OvertimeAndLeave
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 源ID（ID）
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// 源类型
        /// </summary>
        public string SourceType { get; set; }
        /// <summary>
        /// 用户Id 
        /// </summary>
        public decimal IdPerson { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool PS { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 记录日期，用于月度报表统计
        /// </summary>
        public DateTime RecodDate { get; set; }
        /// <summary>
        /// 工作日加班时长
        /// </summary>
        public decimal WeekdayAdd { get; set; }
        /// <summary>
        /// 休息日加班时长
        /// </summary>
        public decimal RestdayAdd { get; set; }
        /// <summary>
        /// 节假日加班时长
        /// </summary>
        public decimal HolidayAdd { get; set; }

    }
}
