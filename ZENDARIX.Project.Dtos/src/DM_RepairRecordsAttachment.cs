using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:DM_RepairRecordsAttachment 
    /// Default:
    /// Creation Time: 2020-07-09 9:56:19 
    /// </summary>
    public class DM_RepairRecordsAttachment
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true)]
        public decimal IdRepairRecords { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true)]
        public decimal IdAttachment { get; set; }
    }
}
