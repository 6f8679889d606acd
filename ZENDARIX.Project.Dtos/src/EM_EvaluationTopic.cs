using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EM_EvaluationTopic
    /// Default:
    /// Creation Time: 2020-08-21 15:02:50 
    /// </summary>
    public class EM_EvaluationTopic
    {
        /// <summary>
        /// Desc:主键
        /// Default:newid()
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true,IsIdentity =true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:科目名称
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string SubjectName { get; set; }

        /// <summary>
        /// Desc:主题类型
        /// Default:
        /// Nullable:False
        /// </summary>           
        public byte TopicType { get; set; }

        /// <summary>
        /// Desc:主题内容
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string TopicContent { get; set; }

        /// <summary>
        /// Desc:评价方案
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdEvaluationScheme { get; set; }
    }
}
