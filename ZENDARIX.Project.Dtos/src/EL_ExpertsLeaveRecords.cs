using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EL_ExpertsLeaveRecords
    /// Default:
    /// Creation Time: 2021-02-03 17:42:43 
    /// </summary>
    public class EL_ExpertsLeaveRecords
    {
        /// <summary>
        /// Desc:主键
        /// Default:identity(1,1)
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:
        /// Default:getdate()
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
        /// Default:(-1)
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
        /// Desc:人员
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdPerson { get; set; }

        /// <summary>
        /// Desc:姓名
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Name { get; set; }

        /// <summary>
        /// Desc:工号
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string JobNumber { get; set; }

        /// <summary>
        /// Desc:部门
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string CodeDepartment { get; set; }

        /// <summary>
        /// Desc:申请日期
        /// Default:getdate()
        /// Nullable:False
        /// </summary>           
        public DateTime ApplicationDate { get; set; }

        /// <summary>
        /// Desc:开始时间
        /// Default:getdate()
        /// Nullable:False
        /// </summary>           
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Desc:结束时间
        /// Default:getdate()
        /// Nullable:False
        /// </summary>           
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Desc:总时数
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal Hours { get; set; }

        /// <summary>
        /// Desc:带薪时数
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal PaidLeaveHours { get; set; }

        /// <summary>
        /// Desc:请假时数
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal LeaveHours { get; set; }

        /// <summary>
        /// Desc:总计时数
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal TotalHours { get; set; }

        /// <summary>
        /// Desc:成本中心
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string CostCenter { get; set; }

        /// <summary>
        /// Desc:联系方式
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string ContactWay { get; set; }

        /// <summary>
        /// Desc:请假事由
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string LeaveReason { get; set; }

        /// <summary>
        /// Desc:预订机票
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string BookTicket { get; set; }

        /// <summary>
        /// Desc:航班信息
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string FlightInformation { get; set; }

        /// <summary>
        /// Desc:科长(审批人)id
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? SectionChief { get; set; }

        /// <summary>
        /// Desc:部长(审批人)id
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? Minister { get; set; }

        /// <summary>
        /// Desc:副经理(审批人)ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? DeputyManager { get; set; }

        /// <summary>
        /// Desc:总经理(审批人)ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? GeneralManager { get; set; }

        /// <summary>
        /// Desc:部门考勤员(审批人)ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? DepartmentAttendanceOfficer { get; set; }

        /// <summary>
        /// Desc:钉钉流程实例Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string ProcessInstanceId { get; set; }

        /// <summary>
        /// Desc:钉钉审批状态
        /// Default:
        /// Nullable:False
        /// </summary>           
        public int ApprovalStatus { get; set; }
    }
}
