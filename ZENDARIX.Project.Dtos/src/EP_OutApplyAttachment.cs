using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EP_OutApplyAttachment 
    /// Default:
    /// Creation Time: 2020-09-17 10:17:17 
    /// </summary>
    public class EP_OutApplyAttachment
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
        public decimal IdAttachment { get; set; }
    }
}
