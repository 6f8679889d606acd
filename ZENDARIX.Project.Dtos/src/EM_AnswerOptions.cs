using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EM_AnswerOptions
    /// Default:
    /// Creation Time: 2020-08-21 15:02:49 
    /// </summary>
    public class EM_AnswerOptions
    {
        /// <summary>
        /// Desc:主键
        /// Default:newid()
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true,IsIdentity =true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:评价主题
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdEvaluationTopic { get; set; }

        /// <summary>
        /// Desc:回答选项内容
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string AnswerContent { get; set; }
    }
}
