using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:报修维修单位表
    /// Default:
    /// Creation Time: 2020-07-09 9:55:57 
    /// </summary>
    public class DM_RepairVendor
    {
        /// <summary>
        /// Desc:主键
        /// Default:identity(1,1)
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
        /// Desc:维修单位名称
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string VendorName { get; set; }

        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Memo { get; set; }

        /// <summary>
        /// Desc:园区
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdPark { get; set; }
    }
}
