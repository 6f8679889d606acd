using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:LAF_Lost_Attachment 
    /// Default:
    /// Creation Time: 2020-07-15 14:15:36 
    /// </summary>
    public class LAF_Lost_Attachment
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdLost { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdAttachment { get; set; }
    }
}
