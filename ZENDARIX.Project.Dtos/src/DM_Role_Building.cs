using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:角色楼宇关联表 
    /// Default:
    /// Creation Time: 2020-07-10 18:05:15 
    /// </summary>
    public class DM_Role_Building
    {
        /// <summary>
        /// Desc:角色Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true)]
        public decimal IdRole { get; set; }

        /// <summary>
        /// Desc:楼宇Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true)]
        public decimal IdBuilding { get; set; }

    }
}
