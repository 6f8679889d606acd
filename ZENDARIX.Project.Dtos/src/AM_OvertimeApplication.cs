/*
 * Stores a person's overtime request with its start and end times, its length in hours and its
 * approval instance id, while PS marks validity.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
   public class AM_OvertimeApplication
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 员工Id
        /// </summary>
        public decimal IdPerson { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool PS { get; set; }
        /// <summary>
        /// 加班开始时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 加班结束时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 加班时长（小时）
        /// </summary>
        public decimal OvertimeHour { get; set; }
        /// <summary>
        /// 加班审核实例ID
        /// </summary>
        public string DingInstanceID { get; set; }
    }
}
