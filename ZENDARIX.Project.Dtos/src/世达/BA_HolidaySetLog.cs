using SqlSugar;
using System;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// B8_节假日设置记录
    /// </summary>
    public class BA_HolidaySetLog
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 设置人Id
        /// </summary>
        public decimal IdPerson { get; set; }

        /// <summary>
        /// 设置时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 日期 2022-01-01
        /// </summary>
        public string Date { get; set; }

        /// <summary>
        /// 假期Id 逗号区分
        /// </summary>
        public string HolidayIdPerson { get; set; }

        /// <summary>
        /// 假期类型  0 工作 1节假日 2 普通休假
        /// </summary>
        public decimal newType { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public decimal oldType { get; set; }

    }
}
