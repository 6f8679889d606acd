using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EL_DeductionLeaveDetail
    /// Default:
    /// Creation Time: 2021-02-02 15:57:35 
    /// </summary>
    public class EL_DeductionLeaveDetail
    {
        /// <summary>
        /// Desc:主键
        /// Default:identity(1,1)
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:假别主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdExpertsLeaveRecords { get; set; }

        /// <summary>
        /// Desc:日期
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string date { get; set; }

        /// <summary>
        /// Desc:当天扣调休时长
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal DailyDeductionLeaveHours { get; set; }
    }
}
