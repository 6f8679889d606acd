using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:FC_RoleGroup
    /// Default:
    /// Creation Time: 2020-07-07 17:37:24 
    /// </summary>
    public class FC_RoleGroup
    {
        /// <summary>
        /// Desc:id
        /// Default:void ((0))
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:组织id （注释：这里的组织包括公司到部门）
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? groupId { get; set; }

        /// <summary>
        /// Desc:角色uid
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal roleId { get; set; }
    }
}
