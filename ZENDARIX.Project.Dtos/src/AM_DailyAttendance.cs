/*
 * Keeps a person's daily attendance for a whole month packed into one string, with the month
 * itself also stored as text, next to a database-generated Id.
 */
namespace ZENDARIX.Project.Dtos
{
   public class AM_DailyAttendance
    {
        /// <summary>
        /// 主键
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 员工ID
        /// </summary>
        public decimal IdPerson { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public string month { get; set; }
        /// <summary>
        /// 每日考勤
        /// </summary>
        public string DailyAttendance { get; set; }
    }
}
