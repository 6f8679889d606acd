using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:LAF_Found
    /// Default:
    /// Creation Time: 2020-07-15 14:15:34 
    /// </summary>
    public class LAF_Found
    {
        /// <summary>
        /// Desc:主键
        /// Default:identity(1,1)
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:创建时间
        /// Default:getdate()
        /// Nullable:False
        /// </summary>           
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Desc:创建人
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Creater { get; set; }

        /// <summary>
        /// Desc:创建人id
        /// Default:('-1')
        /// Nullable:False
        /// </summary>           
        public decimal? IdCreater { get; set; }

        /// <summary>
        /// Desc:是否有效
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:发现时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime FoundTime { get; set; }

        /// <summary>
        /// Desc:捡到地点
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string FoundAddress { get; set; }

        /// <summary>
        /// Desc:描述
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Description { get; set; }

        /// <summary>
        /// Desc:联系方式
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Mobile { get; set; }

        /// <summary>
        /// Desc:状态: 0 无人认领  1 已认领
        /// Default:
        /// Nullable:False
        /// </summary>           
        public byte State { get; set; }

        /// <summary>
        /// Desc:认领时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? ClaimTime { get; set; }
    }
}
