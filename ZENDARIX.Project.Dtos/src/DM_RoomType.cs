using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:房间类型表 
    /// Default:
    /// Creation Time: 2020-07-08 18:21:39 
    /// </summary>
    public class DM_RoomType
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Name { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal Count { get; set; }

    }
}
