using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:LAF_Found_Attachment 
    /// Default:
    /// Creation Time: 2020-07-15 14:15:35 
    /// </summary>
    public class LAF_Found_Attachment
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdFound { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdAttachment { get; set; }
    }
}
