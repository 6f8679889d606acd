using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:文件上传记录统计表 
    /// Default:
    /// Creation Time: 2020-07-03 14:30:51 
    /// </summary>
    public class EF_FileCount
    {
        /// <summary>
        /// Desc:主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:文件数量
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal FileCount { get; set; }
    }
}
