using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EP_Account
    /// Default:
    /// Creation Time: 2020-09-17 10:21:42 
    /// </summary>
    public class EP_Account
    {
        /// <summary>
        /// Desc:主键
        /// Default:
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
        /// Desc:创建人Id
        /// Default:(- 1)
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
        /// Desc:修改人Id
        /// Default:(- 1)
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
        /// Desc:删除人Id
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
        /// Desc:账号
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Account { get; set; }

        /// <summary>
        /// Desc:密码
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Password { get; set; }

        /// <summary>
        /// Desc:是否启用
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool IsValid { get; set; }

        /// <summary>
        /// Desc:出口
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdFactoryExit { get; set; }
    }
}
