using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EL_ExpertsLeaveRecords_Attachment 
    /// Default:
    /// Creation Time: 2021-02-02 15:57:35 
    /// </summary>
    public class EL_ExpertsLeaveRecords_Attachment
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdExpertsLeaveRecords { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdAttachment { get; set; }
    }
}
