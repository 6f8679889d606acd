/*
 * Sales project row. It records the terminal customer, the terminal level (text despite its Id
 * prefix) and the terminal salesperson, along with the division, leader and team. It also holds
 * the target amount, win probability, stage, project type and cooperation type, the dealers and
 * product types, and text fields for needs, decision factors, win confidence, pause and loss
 * causes. CreateTime is nullable here, unlike on the customer and contact tables. Contacts are
 * attached through PR_ProjectContacts.
 */
using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos.世达
{
    public class PR_Project
    {
        /// <summary>
        /// Identity key. PR_ProjectContacts.IdProject and the visit records' IdProject hold this
        /// value.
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
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 修改人Id
        /// </summary>
        public decimal? IdModifier { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string Modifier { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 终端客户
        /// </summary>
        public decimal IdTerminalCustomer { get; set; }
        /// <summary>
        /// 终端级别(客户类型,是文本)
        /// </summary>
        public string IdTerminalLevel { get; set; }
        /// <summary>
        /// 终端业务员
        /// </summary>
        public decimal IdTerminalSales { get; set; }
       
        
        

        /// <summary>
        /// 事业部
        /// </summary>
        public decimal BuId { get; set; }

        /// <summary>
        /// 项目主管
        /// </summary>
        public decimal IdProjectLeader { get; set; }

        /// <summary>
        /// 项目团队  1，2，
        /// </summary>
        public string IdProjectPersonStr { get; set; }
        /// <summary>
        /// 目标金额
        /// </summary>
        public decimal TargetAmount { get; set; }
        /// <summary>
        /// 赢单概率
        /// </summary>
        public decimal Possibility { get; set; }
        /// <summary>
        /// 项目阶段
        /// </summary>
        public decimal IdStage { get; set; }
        /// <summary>
        /// 项目类型
        /// </summary>
        public decimal IdProjectType { get; set; }
        /// <summary>
        /// 合作类型
        /// </summary>
        public decimal IdCooperateType { get; set; }

        /// <summary>
        /// 经销商/方案商
        /// </summary>
        public string IdDealerStr { get; set; }

        /// <summary>
        /// 客户关键需求
        /// </summary>
        public string KeyDemand { get; set; }
        /// <summary>
        /// 本个项目销售的产品类型（ ERP案件管理界面有该字段 - 如果品牌有更新，那么 ERP案件管理界面-销售产品自己也要更新 ）
        /// </summary>
        public string IdProductTypeStr { get; set; }

        /// <summary>
        /// 关键决策因素
        /// </summary>
        public string KeyFactor { get; set; }

        /// <summary>
        /// 赢单信心
        /// </summary>
        public string SuccessCause { get; set; }

        /// <summary>
        /// 暂停原因
        /// </summary>
        public string PauseCause { get; set; }
        /// <summary>
        /// 输单原因
        /// </summary>
        public string FailCause { get; set; }
    }
}
