using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EP_OutApply
    /// Default:
    /// Creation Time: 2020-07-24 8:53:13 
    /// </summary>
    public class EP_OutApply
    {
        /// <summary>
        /// Desc:主键
        /// Default:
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
        /// Desc:创建人姓名
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Creater { get; set; }

        /// <summary>
        /// Desc:创建人Id
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdCreater { get; set; }

        /// <summary>
        /// Desc:是否有效
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:园区Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdFactory { get; set; }

        /// <summary>
        /// Desc:出口
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdFactoryExit { get; set; }

        /// <summary>
        /// Desc:是否携带电脑
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool IsTakeComputer { get; set; }

        /// <summary>
        /// Desc:电脑管理员
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdComputerManager { get; set; }

        /// <summary>
        /// Desc:携带电脑是否出国
        /// Default:
        /// Nullable:True
        /// </summary>           
        public bool? IsTakeComputerGoAbroad { get; set; }

        /// <summary>
        /// Desc:预计外出时间
        /// Default:getdate()
        /// Nullable:False
        /// </summary>           
        public DateTime OutTime { get; set; }

        /// <summary>
        /// Desc:外出事由
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string OutReason { get; set; }

        /// <summary>
        /// Desc:携带货物清单
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string GoodsInfo { get; set; }

        /// <summary>
        /// Desc:是否有外来人员
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool IsExternal { get; set; }

        /// <summary>
        /// Desc:车牌号
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string CarNo { get; set; }

        /// <summary>
        /// Desc:供应商名称
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string VenderName { get; set; }

        /// <summary>
        /// Desc:门卫记录状态: 1-待确认外出时间 2-待记录真实外出时间 3-记录完成
        /// Default:
        /// Nullable:False
        /// </summary>           
        public byte State { get; set; }

        /// <summary>
        /// Desc:实际外出时间
        /// Default:getdate()
        /// Nullable:True
        /// </summary>           
        public DateTime? RealOutTime { get; set; }

        /// <summary>
        /// Desc:钉钉审批的流程实例ID
        /// Default:''
        /// Nullable:False
        /// </summary>           
        public string ProcessInstanceId { get; set; }

        /// <summary>
        /// Desc:以逗号隔开的审批人
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Approver { get; set; }
    }
}
