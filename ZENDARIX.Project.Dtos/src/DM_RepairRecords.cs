/*
 * Maps one repair record row for SqlSugar: Id is the database-generated primary key, and the other
 * properties are plain columns, including decimal ids that point at the repair application and
 * vendor rows.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:DM_RepairRecords
    /// Default:
    /// Creation Time: 2020-07-09 9:56:19 
    /// </summary>
    public class DM_RepairRecords
    {
        /// <summary>
        /// Desc:编号
        /// Default:newid()
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true,IsIdentity =true)]
        public decimal Id { get; set; }


        /// <summary>
        /// Non-nullable, so a record saved without setting it carries DateTime.MinValue.
        /// </summary>
        public DateTime CreateTime { get; set; }

        public string Creater { get; set; }

        public decimal IdCreater { get; set; }

        public bool PS { get; set; }

        public decimal IdRepairApply { get; set; }

        public decimal IdRepairVendor { get; set; }

        public string RepairPersonName { get; set; }

        public DateTime RepairTime { get; set; }

        public string Memo { get; set; }

        public bool IsComplete { get; set; }

    }
}
