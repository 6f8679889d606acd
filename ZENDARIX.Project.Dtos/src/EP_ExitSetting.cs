using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EP_ExitSetting
    /// Default:
    /// Creation Time: 2020-08-05 17:28:53 
    /// </summary>
    public class EP_ExitSetting
    {
        /// <summary>
        /// Desc:主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:提前外出分钟数
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal AdvanceMinutes { get; set; }

        /// <summary>
        /// Desc:延后返回分钟
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal PostponeMinutes { get; set; }
    }
}
