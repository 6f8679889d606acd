/*
 * Lists single dates, each as its own row with a generated Id, that together make up the billing
 * date range.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
   public class AM_BillingDate
    {
        /// <summary>
        /// 主键
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 日期计费范围
        /// </summary>
        public DateTime Date { get; set; }
    }
}
