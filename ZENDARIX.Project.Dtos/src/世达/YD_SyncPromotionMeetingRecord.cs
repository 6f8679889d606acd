using SqlSugar;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// 宜搭推广会同步到ICS的记录：每个审批标题的每件礼品一行
    /// </summary>
    public class YD_SyncPromotionMeetingRecord
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 审批标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 礼品SkuId
        /// </summary>
        public string PresentSkuId { get; set; }

        /// <summary>
        /// 礼品名称
        /// </summary>
        public string PresentName { get; set; }

        /// <summary>
        /// 礼品数量
        /// </summary>
        public int PresentCount { get; set; }

        /// <summary>
        /// 是否冻结成功
        /// </summary>
        public bool? IsDongjie { get; set; }

        /// <summary>
        /// 冻结接口返回信息
        /// </summary>
        public string NoDongjieMemo { get; set; }

        /// <summary>
        /// 是否还原成功
        /// </summary>
        public bool? IsReturn { get; set; }

        /// <summary>
        /// 还原接口返回信息
        /// </summary>
        public string NoReturnMemo { get; set; }

        /// <summary>
        /// 是否已创建ICS活动
        /// </summary>
        public bool? IsSync { get; set; }

        /// <summary>
        /// 创建活动接口返回信息
        /// </summary>
        public string NoSyncMemo { get; set; }
    }
}
