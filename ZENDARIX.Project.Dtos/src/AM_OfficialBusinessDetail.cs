/*
 * Holds one row per person and official-business date. Hours gives the compensatory time off that
 * date makes available, and PS marks whether the row is valid.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
   public class AM_OfficialBusinessDetail
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool PS { get; set; }
        /// <summary>
        /// 员工Id
        /// </summary>
        public decimal IdPerson { get; set; }
        /// <summary>
        /// 公出时间
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// 可用调休时长
        /// </summary>
      public decimal Hours { get; set; }

    }
}
