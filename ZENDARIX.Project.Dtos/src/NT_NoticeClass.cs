using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:NT_NoticeClass
    /// Default:
    /// Creation Time: 2020-07-01 17:23:48 
    /// </summary>
    public class NT_NoticeClass
    {
        /// <summary>
        /// Desc:通知公告分类ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public string Id { get; set; }

        /// <summary>
        /// Desc:分类名称
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Name { get; set; }
    }
}
