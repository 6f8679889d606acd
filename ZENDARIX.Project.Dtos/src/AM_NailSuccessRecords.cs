using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary>
    /// 释放补偿时长记录表
    /// </summary>
   public class AM_NailSuccessRecords
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 人员Id
        /// </summary>
        public decimal IdPerson { get; set; }

      
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
