using SqlSugar;
using System;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// DV_拜访阶段
    /// </summary>
    public class DV_VisitStage
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 排序码
        /// </summary>
        public decimal Sn { get; set; }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Ps { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 阶段名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 阶段定义
        /// </summary>
        public string Definition { get; set; }

        /// <summary>
        /// 阶段描述
        /// </summary>
        public string Describe { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public decimal IdType { get; set; }
    }
}
