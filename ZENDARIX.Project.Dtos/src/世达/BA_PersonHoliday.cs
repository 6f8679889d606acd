using SqlSugar;
using System;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// BA_员工假期
    /// </summary>
    public class BA_PersonHoliday
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 日期 2022-01-01
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// 类型
        /// 0 工作 1节假日 2 普通休假
        /// </summary>
        public decimal Type { get; set; }

        /// <summary>
        /// 年 2022
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 人员Id
        /// </summary>
        public decimal IdPerson { get; set; }
    }
}
