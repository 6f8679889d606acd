using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EM_EvaluationScheme 
    /// Default:
    /// Creation Time: 2020-08-21 15:02:49 
    /// </summary>
    public class EM_EvaluationScheme
    {
        /// <summary>
        /// Desc:主键
        /// Default:newid()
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
        /// Desc:评价方案名称
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string SchemeName { get; set; }

        /// <summary>
        /// Desc:评价方案描述
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string SchemeDescription { get; set; }

        /// <summary>
        /// Desc:是否限制评价日期
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool IsValidDate { get; set; }

        /// <summary>
        /// Desc:评价开始日期
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? ValidStartDate { get; set; }

        /// <summary>
        /// Desc:评价结束日期
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? ValidEndDate { get; set; }

        /// <summary>
        /// Desc:是否限制评价时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool IsValidTime { get; set; }

        /// <summary>
        /// Desc:评价开始时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? ValidStartTime { get; set; }

        /// <summary>
        /// Desc:评价结束时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? ValidEndTime { get; set; }

        /// <summary>
        /// Desc:状态(0-停用;1-启动)
        /// Default:
        /// Nullable:False
        /// </summary>           
        public byte Status { get; set; }
    }
}
