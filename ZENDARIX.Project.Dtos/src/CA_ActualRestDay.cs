using System;

namespace ZENDARIX.Project.Dtos
{
    //实际休息日
    public class CA_ActualRestDay
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 数据有效性
        /// </summary>
        public bool PS { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime DayDate { get; set; }
        /// <summary>
        /// 休息日类型（0-周末休息日，1-节假日法定休息日）
        /// </summary>
        public byte DayType { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnabled { get; set; }

    }
}
