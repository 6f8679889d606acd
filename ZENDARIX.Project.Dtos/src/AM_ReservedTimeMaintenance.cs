/*
 * Stores one window per Month string, running from StartDate to EndDate. Both dates are
 * non-nullable, so every row carries a complete range, and Id is database-generated.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
   public class AM_ReservedTimeMaintenance
    {        /// <summary>
             /// 主键
             /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public string Month { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime StartDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime EndDate { get; set; }

    }
}
