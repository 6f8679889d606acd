using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EL_LeaveDetail
    /// Default:
    /// Creation Time: 2021-02-02 15:57:35 
    /// </summary>
    public class EL_LeaveDetail
    {
        /// <summary>
        /// Desc:假别主键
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
        public decimal IdExpertsLeaveRecords { get; set; }

        /// <summary>
        /// Desc:月份
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string month { get; set; }

        /// <summary>
        /// Desc:兑换时数
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal ExchangeHours { get; set; }
    }
}
