using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EM_EvaluationResults 
    /// Default:
    /// Creation Time: 2020-08-21 15:02:49 
    /// </summary>
    public class EM_EvaluationResults
    {
        /// <summary>
        /// Desc:主键
        /// Default:newid()
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true,IsIdentity =true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:是否有效
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:评价主题
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdEvaluationTopic { get; set; }

        /// <summary>
        /// Desc:问题/答案
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string QuestionAnswer { get; set; }

        /// <summary>
        /// Desc:评价关系表
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdEvaluationRelationship { get; set; }
    }
}
