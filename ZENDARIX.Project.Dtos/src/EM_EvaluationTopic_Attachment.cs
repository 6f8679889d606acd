using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EM_EvaluationTopic_Attachment 
    /// Default:
    /// Creation Time: 2020-08-21 15:02:49 
    /// </summary>
    public class EM_EvaluationTopic_Attachment
    {
        /// <summary>
        /// Desc:主题
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true)]
        public decimal IdEvaluationTopic { get; set; }

        /// <summary>
        /// Desc:附件管理
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true)]
        public decimal IdAttachment { get; set; }
    }
}
