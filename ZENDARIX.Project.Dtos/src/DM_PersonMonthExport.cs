/*
 * Records, for a person and a YearMonth string in YYYY-MM form, a data export of a given Type. The
 * Type is HC for utility fees or GL for dormitory management fees. Each export is its own row with
 * a generated Id.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    public class DM_PersonMonthExport
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsIdentity = true, IsPrimaryKey = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 员工ID
        /// </summary>
        public decimal IdPerson { get; set; }

        /// <summary>
        /// 年月 YYYY-MM
        /// </summary>
        public string YearMonth { get; set; }

        /// <summary>
        /// 数据导出类型 HC水电费 GL宿管费
        /// </summary>
        public string Type { get; set; }
    }
}
