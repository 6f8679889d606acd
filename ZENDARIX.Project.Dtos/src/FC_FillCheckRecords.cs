using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:FC_FillCheckRecords 
    /// Default:
    /// Creation Time: 2020-07-27 16:05:38 
    /// </summary>
    public class FC_FillCheckRecords
    {
        /// <summary>
        /// Desc:id
        /// Default:identity(1,1)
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
        /// Desc:请假日期
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime Date { get; set; }

        /// <summary>
        ///  
        ///Desc:补签到/补签退（时间）  
        ///Default:  
        ///Nullable:False 
        /// </summary>           
        public DateTime CheckTime { get; set; }

        /// <summary>
        /// Desc:上班类型：1 签到 2 签退
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte? Type { get; set; }

        /// <summary>
        /// Desc:补签到类型： 1 正常 2 迟到 3 早退 4 旷工 
        ///补签退类型： 1 正常 2 早退 3 迟到 4 旷工 
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string CheckType { get; set; }

        /// <summary>
        /// Desc:补卡原因
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Reason { get; set; }

        /// <summary>
        ///  
        ///Desc:审批结果（以int类型存储）  
        ///normal正常  
        ///terminated审批终止（审批人评论）  
        ///agree已同意  
        ///refuse已拒绝  
        ///redirected被转交  
        ///completed完成  
        ///none无 
        /// Default:0
        /// Nullable:False
        /// </summary>           
        public int Status { get; set; }

        /// <summary>
        /// Desc:钉钉流程实例ID
        /// Default:''
        /// Nullable:False
        /// </summary>           
        public string ProcessInstanceId { get; set; }

        /// <summary>
        /// Desc:是否是旧数据
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool IsOld { get; set; }

        /// <summary>
        /// Desc:备用字段
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string PlanTip { get; set; }

        /// <summary>
        /// Desc:员工工号
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string psnNum { get; set; }

        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Meno { get; set; }

        /// <summary>
        /// Desc:用于补卡审批人是否修改
        /// Default:
        /// Nullable:True
        /// </summary>           
        public bool? isModify { get; set; }

        /// <summary>
        /// Desc:业务单号，手动生成
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string BusinessId { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? finishTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? agentIdPerson { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string agentPerson { get; set; }
    }
}
