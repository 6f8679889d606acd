/*
 * Stores each check for a person and date: the scheduled BaseCheckTime against the actual
 * UserCheckTime, with integer check-type and result codes, and an optional IdAttendanceResult.
 */
using SqlSugar;
using System;

namespace ZENDARIX.Project.Dtos
{
    public class AM_AttendanceResultDetail
    {

        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        public bool PS { get; set; }
        public decimal IdPerson { get; set; }
        public decimal? IdAttendanceResult { get; set; }
        public DateTime AttendanceDate { get; set; }
        public DateTime BaseCheckTime { get; set; }
        /// <summary>
        /// Nullable, unlike BaseCheckTime, so a detail row can hold a scheduled time with no user
        /// check time.
        /// </summary>
        public DateTime? UserCheckTime { get; set; }
        /// <summary>
        /// 打卡类型（上下班，外勤，非工作日
        /// </summary>
        public int CheckType { get; set; }
        /// <summary>
        /// 考勤结果（正常，迟到，早退，缺勤
        /// </summary>
        public int AttendanceResult { get; set; }
        /// <summary>
        /// The class and check-record ids are stored as strings, not decimals like the other ids in
        /// this model.
        /// </summary>
        public string IdClasses { get; set; }
        public string IdCheckRecord { get; set; }
        public string SourceType { get; set; }
    }
}
