/*
 * Stores a person's monthly attendance statistics and the accounting result as strings. Each row
 * carries an Idperson and a month held as text.
 */
namespace ZENDARIX.Project.Dtos
{
   public class AM_MonthlyAttendanceStatistics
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
        /// 月考勤统计
        /// </summary>

        public string AttendanceStatistics { get; set; }

        /// <summary>
        /// 月份
        /// </summary>
        public string Month { get; set; }

        /// <summary>
        /// 核算结果
        /// </summary>
        public string CheckResult { get; set; }
        /// <summary>
        /// Kept as a string rather than a DateTime, so no date format is enforced by the model.
        /// </summary>
        public string CheckTime { get; set; }
    }
}
