using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:HM_BalanceUpdateRecords
    /// Default:
    /// Creation Time: 2020-08-14 14:48:36 
    /// </summary>
    public class HM_BalanceUpdateRecords
    {
        /// <summary>
        /// Desc:主键
        /// Default:void ((0))
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true,IsIdentity =true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:是否有效
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:人员Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdPerson { get; set; }

        /// <summary>
        /// Desc:更新时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// Desc:更新数值
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal UpdateValue { get; set; }

        /// <summary>
        /// Desc:更新类型: 0-增加 1-减少
        /// Default:
        /// Nullable:False
        /// </summary>           
        public byte UpdateType { get; set; }

        /// <summary>
        /// Desc:来源类型：0 假期修改 1 公式计算
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string SourceType { get; set; }

        /// <summary>
        /// Desc:假期类型编号（HM_HolidayType.Code）
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string SourceCode { get; set; }
    }
}
