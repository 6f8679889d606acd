/*
 * Task defined for one division (BuId), customer type (IdType) and visit stage (IdStage). Each
 * task has a name, a completion percentage and a memo, plus a validity flag and a creation time.
 * DV_DayVisitTaskRecord records progress against a task through IdTask, together with the stage.
 */
using SqlSugar;
using System;
using System.Threading.Tasks;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// Percentage is a plain decimal. Nothing here limits its range or makes the tasks of one stage
    /// add up to a fixed total.
    /// </summary>
    public class DV_StageTask
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Ps { get; set; }

        /// <summary>
        /// 事业部ID
        /// </summary>
        public decimal BuId { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public decimal IdType { get; set; }


        /// <summary>
        /// 阶段ID
        /// </summary>
        public decimal IdStage { get; set; }

        /// <summary>
        /// 任务名称
        /// </summary>
        public string Task { get; set; }

        /// <summary>
        /// 百分比
        /// </summary>
        public decimal Percentage { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
    }
}
