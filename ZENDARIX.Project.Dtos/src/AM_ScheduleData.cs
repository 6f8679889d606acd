/*
 * Stores one person's shift schedule for a month as a single string in ScheduleData, next to the
 * month as text and a database-generated Id.
 */
namespace ZENDARIX.Project.Dtos
{
   public class AM_ScheduleData
    {
        /// <summary>
        /// 主键
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 人员ID
        /// </summary>
        public decimal Idperson { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public string  Month { get; set; }
        /// <summary>
        /// 排班数据
        /// </summary>
        public string ScheduleData { get; set; }
    }
}
