using SqlSugar;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// DV_拜访_阶段推进记录
    /// </summary>
    public class DV_DayVisitTaskRecord
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 拜访记录Id
        /// </summary>
        public decimal IdDayVisit { get; set; }

        /// <summary>
        /// 拜访阶段Id
        /// </summary>
        public decimal IdVisitStage { get; set; }

        /// <summary>
        /// 阶段任务ID
        /// </summary>
        public decimal IdTask { get; set; }

        /// <summary>
        /// 阶段任务完成度
        /// </summary>
        public decimal Percentage { get; set; }

        /// <summary>
        /// 是否完成
        /// </summary>
        public bool IsFinsih { get; set; }

        /// <summary>
        /// 未完成原因
        /// </summary>
        public string Memo { get; set; }
    }
}
