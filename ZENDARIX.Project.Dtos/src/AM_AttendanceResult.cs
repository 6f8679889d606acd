/*
 * Stores one person's attendance total for a date, counted in minutes, so 7.5 hours is stored as
 * 450.
 */
using SqlSugar;
using System;

namespace ZENDARIX.Project.Dtos
{
   public class AM_AttendanceResult
    {

        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        public bool PS { get; set; }
        public decimal IdPerson { get; set; }
        /// <summary>
        ///按分钟计算
        /// </summary>
        public decimal TotalMinute { get; set; }
        public DateTime AttendanceDate { get; set; }
    }
}
