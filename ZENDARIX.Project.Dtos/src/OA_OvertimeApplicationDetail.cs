using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:加班明细表 
    /// Default:
    /// Creation Time: 2021-01-26 14:08:52 
    /// </summary>
    public class OA_OvertimeApplicationDetail
    {
        /// <summary>
        /// Desc:主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:上级主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdOvertimeApplicationRecords { get; set; }

        /// <summary>
        /// Desc:日期
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime date { get; set; }

        /// <summary>
        /// Desc:加班小时
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal OvertimeHours { get; set; }

        /// <summary>
        /// Desc:90%系数小时
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? PastHour { get; set; }
    }
}
