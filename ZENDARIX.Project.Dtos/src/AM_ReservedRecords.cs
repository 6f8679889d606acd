using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary>
    /// 员工预约记录表
    /// </summary>
   public class AM_ReservedRecords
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
        /// 预约日期
        /// </summary>
        public DateTime CreateTime { get; set; }





    }
}
