using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// SFA_产品（从产品云同步）
    /// </summary>
    public class SFA_Product
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 是否可用
        /// </summary>
        public bool Ps { get; set; }

        /// <summary>
        /// 事业部（角色Id）
        /// </summary>
        public decimal BuId { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 产品简介
        /// </summary>
        public string ProductInfo { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal? ProductPrice { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public bool State { get; set; }

        /// <summary>
        /// 是否已同步
        /// </summary>
        public bool IsSync { get; set; }
    }
}
