/*
 * Holds one person's overtime figures for a YearMonth, each split into weekday, rest-day and
 * holiday. It carries calculated, current and overtime sets, plus a reserved time, a personal
 * confirmation and a QuotaNumPerHour amount.
 */
using SqlSugar;
using System;

namespace ZENDARIX.Project.Dtos
{
    public class AM_AttendanceInitial
    {

        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        public decimal? IdPerson { get; set; }
        public bool PS { get; set; }
        public string YearMonth { get; set; }
        public decimal? CalculateWeekday { get; set; }
        public decimal? CalculateRestday { get; set; }
        public decimal? CalculateHoliday { get; set; }
        public decimal? CurrentWeekday { get; set; }
        public decimal? CurrentRestday { get; set; }
        public decimal? CurrentHoliday { get; set; }
        /// <summary>
        /// Unlike the calculated and current figures, the three overtime values are not nullable,
        /// so they read as 0 when never set.
        /// </summary>
        public decimal OvertimeWeekday { get; set; }
        public decimal OvertimeRestday { get; set; }
        public decimal OvertimeHoliday { get; set; }
        public DateTime ReservedTime { get; set; }
        /// <summary>
        /// Nullable, so a row can hold no confirmation answer at all as well as true or false.
        /// </summary>
        public bool? PerConfirmStatus { get; set; }
        public DateTime? PerConfirmTime { get; set; }
        public decimal? QuotaNumPerHour { get; set; }
    }
}
