using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary>
    /// 公出数据
    /// </summary>
   public class AM_OfficialBusiness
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
        /// 审核时间
        /// </summary>
        public DateTime? VouchTime { get; set; }
        /// <summary>
        /// 公出开始时间
        /// </summary>
        public DateTime? StartTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }
     

    }
}
