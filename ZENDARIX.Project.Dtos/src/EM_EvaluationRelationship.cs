using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EM_EvaluationRelationship
    /// Default:
    /// Creation Time: 2020-08-21 15:02:50 
    /// </summary>
    public class EM_EvaluationRelationship
    {
        /// <summary>
        /// Desc:主键
        /// Default:newid()
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn( IsPrimaryKey = true,IsIdentity =true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:被评价人
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal EvaluatedPerson { get; set; }

        /// <summary>
        /// Desc:评价人
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal Appraiser { get; set; }

        /// <summary>
        /// Desc:评价状态
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool EvaluateStatus { get; set; }

        /// <summary>
        /// Desc:评价方案
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdEvaluationScheme { get; set; }

        /// <summary>
        /// Desc:评价时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? evaluateTime { get; set; }

        /// <summary>
        /// Desc:评价关系类型
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string EvaluateRelationship { get; set; }
    }
}
