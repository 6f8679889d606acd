/*
 * Monthly tracking row for one customer and one month. It holds the planned and actual amounts,
 * the dealer's shipments, the problem found, the measure taken, the finish time as text and an
 * optional duty person. FU_YearStartPD holds the same kind of plan figure for all twelve months in
 * one row per year. FU_MonthInputLog records who changed these rows and when.
 */
using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// YearMonth is text in the form "2022-01". Because the month is zero-padded, string order
    /// matches date order, for example "2022-09" sorts before "2022-10". A value without the zero
    /// would break that order.
    /// </summary>
    public class FU_MonthInput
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
        /// 客户Id
        /// </summary>
        public decimal IdCustomer { get; set; }

        /// <summary>
        /// 年月 2022-01 时间维度节点
        /// </summary>
        public string YearMonth { get; set; }

        /// <summary>
        /// 月度计划量
        /// </summary>
        public decimal MonthPD { get; set; }

        /// <summary>
        /// 月度实际量
        /// </summary>
        public decimal MonthReality { get; set; }

        /// <summary>
        /// 经销商出货量
        /// </summary>
        public decimal Stock { get; set; }
        /// <summary>
        /// 存在问题
        /// </summary>
        public string Question { get; set; }
        /// <summary>
        /// 解决措施
        /// </summary>
        public string Measure { get; set; }
        /// <summary>
        /// 完成时间
        /// </summary>
        public string FinishTime { get; set; }
        /// <summary>
        /// 值班负责人
        /// </summary>
        public decimal? IdPerson { get; set; }
    }
}
