using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:HM_LeaveRecords
    /// Default:
    /// Creation Time: 2020-08-13 14:45:21 
    /// </summary>
    public class HM_LeaveRecords
    {
        /// <summary>
        /// Desc:主键
        /// Default:void ((0))
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Creater { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdCreater { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:请假人
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdLeavePerson { get; set; }

        /// <summary>
        /// Desc:假期类型
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdHolidayType { get; set; }

        /// <summary>
        /// Desc:时长
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal Duration { get; set; }

        /// <summary>
        /// Desc:假期单位：0-小时 1-天
        /// Default:
        /// Nullable:False
        /// </summary>           
        public byte HolidayUnit { get; set; }

        /// <summary>
        /// Desc:时长类型：0-按天 1-按时
        /// Default:
        /// Nullable:False
        /// </summary>           
        public byte DurationType { get; set; }

        /// <summary>
        /// Desc:请假开始时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string StartTime { get; set; }

        /// <summary>
        /// Desc:请假结束时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string EndTime { get; set; }

        /// <summary>
        /// Desc:请假原因
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Reason { get; set; }

        /// <summary>
        /// Desc:交接人
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdSuccessor { get; set; }

        /// <summary>
        /// Desc:钉钉流程实例Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string ProcessInstanceId { get; set; }

        /// <summary>
        /// Desc:业务单号，手动生成
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string BusinessId { get; set; }

        /// <summary>
        /// Desc:状态0-审批中 1-已通过 2-已终止 3-已拒绝4-已转交 9-修改中 
        /// Default:
        /// Nullable:False
        /// </summary>           
        public byte State { get; set; }

        /// <summary>
        /// Desc:是否领导撤销
        /// Default:
        /// Nullable:True
        /// </summary>           
        public bool? IsLeaderRevocation { get; set; }

        /// <summary>
        /// Desc:领导撤销原因
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string LeaderRevocationReason { get; set; }
    }
}
