using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:房间设施表 
    /// Default:
    /// Creation Time: 2020-07-09 10:28:42 
    /// </summary>
    public class DM_RoomAssets
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public decimal IdRoom { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public decimal IdAssetsClass { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal Count { get; set; }
    }
}
