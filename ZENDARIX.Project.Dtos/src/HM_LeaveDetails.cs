using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:HM_LeaveDetails
    /// Default:
    /// Creation Time: 2020-08-03 9:49:22 
    /// </summary>
    public class HM_LeaveDetails
    {
        /// <summary>
        /// Desc:主键
        /// Default:void ((0))
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:请假记录Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdLeaveRecords { get; set; }

        /// <summary>
        /// Desc:日期
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime Date { get; set; }

        /// <summary>
        /// Desc:时长（小时）
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal Duration { get; set; }
    }
}
