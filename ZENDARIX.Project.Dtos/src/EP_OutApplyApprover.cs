using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EP_OutApplyApprover 
    /// Default:
    /// Creation Time: 2020-07-24 8:53:13 
    /// </summary>
    public class EP_OutApplyApprover
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true)]
        public decimal IdOutApply { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true)]
        public decimal IdApprover { get; set; }

    }
}
