using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EP_Factory
    /// Default:
    /// Creation Time: 2020-07-23 16:49:19 
    /// </summary>
    public class EP_Factory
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
        /// Desc:修改时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? ModifyTime { get; set; }

        /// <summary>
        /// Desc:修改人
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Modifier { get; set; }

        /// <summary>
        /// Desc:修改人id
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdModifier { get; set; }

        /// <summary>
        /// Desc:删除时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? DeleteTime { get; set; }

        /// <summary>
        /// Desc:删除人
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Deleter { get; set; }

        /// <summary>
        /// Desc:删除人id
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdDeleter { get; set; }

        /// <summary>
        /// Desc:是否有效
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:名称
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Name { get; set; }

        /// <summary>
        /// Desc:地址
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Address { get; set; }

        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Memo { get; set; }

        /// <summary>
        /// Desc:是否启用
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool IsValid { get; set; }
    }
}
