using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EP_FactoryExit
    /// Default:
    /// Creation Time: 2020-07-23 16:49:34 
    /// </summary>
    public class EP_FactoryExit
    {
        /// <summary>
        /// Desc:主键
        /// Default:identity(1,1)
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:工厂Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdFactory { get; set; }

        /// <summary>
        /// Desc:出口名称
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string ExitName { get; set; }

        /// <summary>
        /// Desc:是否启用
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool IsValid { get; set; }

        /// <summary>
        /// Desc:是否有效
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Memo { get; set; }
    }
}
