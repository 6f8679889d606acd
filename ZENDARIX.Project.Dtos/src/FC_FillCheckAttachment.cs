using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:FC_FillCheckAttachment 
    /// Default:
    /// Creation Time: 2020-07-29 16:48:32 
    /// </summary>
    public class FC_FillCheckAttachment
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public decimal IdFillCheck { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public decimal IdAttachment { get; set; }
    }
}
