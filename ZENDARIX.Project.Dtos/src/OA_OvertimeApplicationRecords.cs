using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:OA_OvertimeApplicationRecords
    /// Default:
    /// Creation Time: 2021-01-26 14:08:51 
    /// </summary>
    public class OA_OvertimeApplicationRecords
    {
        /// <summary>
        /// Desc:主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:creationTime
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Desc:finishTime
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? FinishTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdAgent { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Agent { get; set; }

        /// <summary>
        /// Desc:creator
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Creater { get; set; }

        /// <summary>
        /// Desc:creatorId
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdCreater { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:开始时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Desc:结束时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Desc:checkMeTime
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string CheckTime { get; set; }

        /// <summary>
        /// Desc:加班原因
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Reason { get; set; }

        /// <summary>
        /// Desc:钉钉流程实例Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string ProcessInstanceId { get; set; }

        /// <summary>
        /// Desc:审批状态变更经过：
        ///normal正常
        ///terminated审批终止（审批人评论）
        ///agree已同意
        ///refuse已拒绝
        ///redirected被转交
        ///completed完成
        ///none无
        /// Default:
        /// Nullable:False
        /// </summary>           
        public int OvertimeApplicationStatus { get; set; }

        /// <summary>
        /// Desc:是否钉钉撤销
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool IsNailRevocation { get; set; }

        /// <summary>
        /// Desc:钉钉撤销原因
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string RevocationReason { get; set; }

        /// <summary>
        /// Desc:是否是以前倒的加班
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string isPast { get; set; }

        /// <summary>
        /// Desc:业务单号，手动生成
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string BusinessId { get; set; }

        /// <summary>
        /// Desc:钉钉修改后流程实例Id
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ModifiedProcessInstanceId { get; set; }
    }
}
