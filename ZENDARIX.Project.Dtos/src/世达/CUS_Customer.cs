/*
 * Customer master record. It holds full audit fields and the Ps availability flag, and CusCode,
 * which is described as unique. It records the customer type, responsible salesperson, division
 * and area (used for non-key accounts), company name, province and city ids, and address.
 * Longitude and latitude are strings, not numbers. Commercial details follow, and competitor goods
 * and customer ability are each kept twice, as text and as a Json string, which must be updated
 * together. The funnel, visit and approval stages, plus the Yida process instance id, track the
 * record through its workflow.
 */
using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// Several fields describe the customer's kind and are separate columns: CustomerTypeId
    /// (decimal), Type (nullable decimal), CustomerType (bool) and DistributorType (string).
    /// EndYearPurchaseAmount and AnnualPurchasingVolum are both described as annual purchase volume
    /// and are also kept apart. Optional figures are nullable, while the stage fields are not. For
    /// example, a customer created without those fields set is CustomerType false (informal),
    /// FunnelStatus 0 (being filed), visitStage 0 (not visited) and ApprovalStatus 0.
    /// </summary>
    public class CUS_Customer
    {
        /// <summary>
        /// 客户ID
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
        ///    创建时间 
        /// </summary>
        public DateTime CreateTime { get; set; }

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
        /// 删除人Id
        /// </summary>
        public decimal? IdDeleter { get; set; }

        /// <summary>
        /// 删除人
        /// </summary>
        public string Deleter { get; set; }


        /// <summary>
        /// 删除时间
        /// </summary>

        public DateTime? DeleteTime { get; set; }


        /// <summary>
        ///   是否可用 
        /// </summary>
        public bool Ps { get; set; }

        /// <summary>
        /// 客户编号 唯一编号
        /// </summary>
        public string CusCode { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public decimal CustomerTypeId { get; set; }

        /// <summary>
        /// 负责销售
        /// </summary>
        public decimal SalesRepresentativer { get; set; }

        /// <summary>
        /// 所属事业部
        /// </summary>
        public decimal BusinessDivision { get; set; }

        /// <summary>
        /// 地区，用于非大客户
        /// </summary>
        public decimal AreaId { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public decimal? Province { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public decimal? City { get; set; }


        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public string Longtiude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public string Latitude { get; set; }

        /// <summary>
        /// 电话座机
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public string PostCode { get; set; }


        /// <summary>
        /// 客户属性
        /// </summary>
        public decimal? Nature { get; set; }

        /// <summary>
        /// SAP代码
        /// </summary>
        public string SAPCode { get; set; }
        /// <summary>
        /// 开发日期
        /// </summary>
        public DateTime? OpenAccountData { get; set; }
        /// <summary>
        /// 展示排面
        /// </summary>
        public string DisplayRackNumber { get; set; }

        /// <summary>
        /// 商超 
        /// </summary>
        public decimal? Distributor { get; set; }

        /// <summary>
        /// 注册资金
        /// </summary>
        public decimal? RegisteredCapital { get; set; }

        /// <summary>
        ///  经销商类型
        /// </summary>
        public string DistributorType { get; set; }

        /// <summary>
        /// 法人
        /// </summary>
        public string LegalPerson { get; set; }


        /// <summary>
        /// 经营者
        /// </summary>
        public string BusinessOwner { get; set; }

        /// <summary>
        /// 代理竞品名称
        /// </summary>
        public string CompetingGoods { get; set; }


        /// <summary>
        /// 竞品Json
        /// </summary>
        public string CompetingGoodsJson { get; set; }

        /// <summary>
        /// 价格折扣
        /// </summary>
        public decimal? PriceDiscount { get; set; }

        /// <summary>
        /// 首次采购量
        /// </summary>
        public decimal? FirstPurchaseAmount { get; set; }

        /// <summary>
        /// 年度采购量
        /// </summary>
        public decimal? EndYearPurchaseAmount { get; set; }

        /// <summary>
        /// 签署日期
        /// </summary>
        public DateTime? SigningDate { get; set; }

        /// <summary>
        /// 客户能力
        /// </summary>
        public string CustomerAbility { get; set; }

        /// <summary>
        /// 客户能力Json
        /// </summary>
        public string CustomerAbilityJson { get; set; }

        /// <summary>
        /// 客户等级
        /// </summary>
        public string Level { get; set; }

        /// <summary>
        /// 经营类型
        /// </summary>
        public string BusinessType { get; set; }

        /// <summary>
        /// 经营备注
        /// </summary>
        public string BusinessMemo { get; set; }

        /// <summary>
        /// 规模（万）
        /// </summary>
        public decimal? Scale { get; set; }

        /// <summary>
        /// 所属行业
        /// </summary>
        public decimal? Industry { get; set; }

        /// <summary>
        /// 年度采购量
        /// </summary>
        public decimal? AnnualPurchasingVolum { get; set; }

        /// <summary>
        /// 终端代理竞品
        /// </summary>
        public string TeminalCompetingGoods { get; set; }
        /// <summary>
        /// 客户级别
        /// </summary>
        public string GoodsTypeId { get; set; }
        /// <summary>
        /// 品类数量
        /// </summary>
        public decimal GoodsAmount { get; set; }

        /// <summary>
        /// 终端级别
        /// </summary>
        public string TeminalLevel { get; set; }

        /// <summary>
        /// 产品需求
        /// </summary>
        public string ProductDemand { get; set; }

        /// <summary>
        /// 产品品牌
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// 信息来源
        /// </summary>
        public string InfomationSource { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public decimal? Type { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 启用状态
        /// </summary>
        public bool? Status { get; set; }

        /// <summary>
        ///客户类型 0 非正式客户 1 正式客户  
        /// </summary>
        public bool CustomerType { get; set; }

        /// <summary>
        /// 建档阶段  0 建档中 1 已建档
        /// </summary>
        public decimal FunnelStatus { get; set; }

        /// <summary>
        /// 是否已经拜访  0 未拜访 1 已拜访
        /// </summary>
        public decimal visitStage { get; set; }


        /// <summary>
        /// 宜搭实例id
        /// </summary>
        public string ProcessInstanceId { get; set; }

        /// <summary>
        /// 状态类型，审批通过 退回 等
        /// </summary>
        public decimal ApprovalStatus { get; set; }

        /// <summary>
        /// 是否已同步到宜搭
        /// </summary>
        public bool? IsSyncYida { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? UpdateTime { get; set; }

    }
}
