/*
 * Logs a failure record for a person number, with the department manager, process code and source
 * type. QuotaNumPerHour holds the time amount as a decimal count, and the non-nullable CreateTime
 * stamps when the row was written.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
   public class AM_NailFailureRecords
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 工号
        /// </summary>
        public string PsnNum { get; set; }
        /// <summary>
        /// 部门主管
        /// </summary>
        public string DepManager { get; set; }

        /// <summary>
        /// 流程编码
        /// </summary>
        public string ProcessCode { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public decimal QuotaNumPerHour { get; set; }

        /// <summary>
        /// 来源类型
        /// </summary>
        public string SourceType { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
