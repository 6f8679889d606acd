using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// DV_拜访_每日拜访类型
    /// </summary>
    public class DV_DayVisitRecord
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 创建人Id
        /// </summary>
        public decimal? IdCreater { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }


        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Ps { get; set; }

        /// <summary>
        /// 事业部
        /// </summary>
        public decimal BuId { get; set; }

        /// <summary>
        /// 拜访客户
        /// </summary>
        public decimal VisitCustomerId { get; set; }

        /// <summary>
        /// 拜访时间 2022-01-01 14:57
        /// </summary>
        public string VisitTime { get; set; }

        /// <summary>
        /// 拜访入场点
        /// </summary>
        public string InAddress { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>
        public DateTime? InTime { get; set; }

        /// <summary>
        /// 入场经度
        /// </summary>
        public string InLongitude { get; set; }

        /// <summary>
        /// 入场纬度
        /// </summary>
        public string InLatitude { get; set; }

        /// <summary>
        /// 离场地点
        /// </summary>
        public string OutAddress { get; set; }

        /// <summary>
        /// 出场时间
        /// </summary>
        public DateTime? OutTime { get; set; }

        /// <summary>
        /// 出场经度
        /// </summary>
        public string OutLongitude { get; set; }

        /// <summary>
        /// 出场维度
        /// </summary>
        public string OutLatitude { get; set; }

        /// <summary>
        /// 拜访状态 针对客户 0 未拜访 1 部分拜访 2 拜访完成
        /// </summary>
        public decimal VisitState { get; set; }

        /// <summary>
        /// 每天的拜访编号 2022-01-04-001
        /// </summary>
        public string DayVisitNumber { get; set; }

        /// <summary>
        /// 拜访类型
        /// </summary>
        public decimal IdVisitType { get; set; }

        /// <summary>
        /// 项目ID
        /// </summary>
        public decimal? IdProject { get; set; }

        /// <summary>
        /// 拜访阶段
        /// </summary>
        public decimal IdVisitStage { get; set; }

        /// <summary>
        /// 本次拜访计划
        /// </summary>
        public string VisitPlan { get; set; }

        /// <summary>
        /// 目标金额
        /// </summary>
        public decimal TargetAmount { get; set; }

        /// <summary>
        /// 是否了解渠道
        /// </summary>
        public bool IsKnowChannel { get; set; }

        /// <summary>
        /// 渠道性质
        /// </summary>
        public decimal? IdChannelType { get; set; }

        /// <summary>
        /// 渠道名称
        /// </summary>
        public string ChannelName { get; set; }



        /// <summary>
        /// 竞品类型
        /// </summary>
        public decimal? IdCompetingGoods { get; set; }

        /// <summary>
        /// 竞品情况
        /// </summary>
        public string GoodsMemo { get; set; }

        /// <summary>
        /// 拜访联系人
        /// </summary>
        public string IdContacts { get; set; }

        /// <summary>
        /// 是否携带经销商/方案商
        /// </summary>
        public bool IsWithCustomer { get; set; }

        /// <summary>
        /// 经销商/方案商
        /// </summary>
        public decimal? IdDealer { get; set; }

        /// <summary>
        /// 终端客户
        /// </summary>
        public decimal? IdTerminal { get; set; }

        /// <summary>
        /// 是否携带供应商
        /// </summary>
        public bool IsSupplier { get; set; }

        /// <summary>
        /// 是否需要再次拜访
        /// </summary>
        public bool IsAgainVisit { get; set; }

        /// <summary>
        /// 不需要拜访原因
        /// </summary>
        public string Reason { get; set; }

        /// <summary>
        /// 下次拜访时间
        /// </summary>
        public string AgainVisitTime { get; set; }

        /// <summary>
        /// 使用产品
        /// </summary>
        public bool IsUseProduct { get; set; }

        /// <summary>
        /// 已使用产品
        /// </summary>
        public decimal? IdProduct { get; set; }

        /// <summary>
        /// 拜访结果
        /// </summary>
        public string VisitResult { get; set; }

        /// <summary>
        /// 拜访总结
        /// </summary>
        public string VisitSum { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 抄送人Ids
        /// </summary>
        public string CcIdStr { get; set; }

        /// <summary>
        /// 预计成交金额
        /// </summary>
        public decimal? PredictAmount { get; set; }

        /// <summary>
        /// 预计成交时间
        /// </summary>
        public string PredictOrderDate { get; set; }

        /// <summary>
        /// 实际成交金额
        /// </summary>
        public decimal? OrderAmount { get; set; }

        /// <summary>
        /// 关联经销商合作纪要
        /// </summary>
        public decimal? IdCustJing { get; set; }

        /// <summary>
        /// 错失订单情况
        /// </summary>
        public string LoseOrder { get; set; }

        /// <summary>
        /// 判断是否有过填写时间
        /// </summary>
        public DateTime? CcCheckTime { get; set; }
    }
}
