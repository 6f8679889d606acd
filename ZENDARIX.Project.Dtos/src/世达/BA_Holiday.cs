/*
 * One calendar day per row, with the date as a string. Type 0 is a working day, 1 a public holiday
 * and 2 ordinary leave, and a memo can be added.
 */
using SqlSugar;
using System;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// BA_基础数据节假日
    /// </summary>
    public class BA_Holiday
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// 类型
        /// 0 工作 1节假日 2 普通休假
        /// </summary>
        public decimal Type { get; set; }

        /// <summary>
        /// The year is kept as its own string beside Date, for example Date "2022-01-01" with Year
        /// "2022". It must be changed along with Date.
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Mome { get; set; }
    }
}
