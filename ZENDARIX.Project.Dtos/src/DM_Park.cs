/*
 * Maps a park with its name, province and city ids, address and memo, plus the same creator,
 * modifier and deleter audit fields as DM_Building. Two flags coexist: PS is the data status and
 * IsValid says whether the park is enabled, so a row can be live data yet switched off. IdProvince
 * and IdCity are non-nullable decimals, so they read as 0 when never set. Among the audit times
 * only CreateTime is non-nullable.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    public class DM_Park
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsIdentity = true, IsPrimaryKey = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public decimal? IdCreater { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }

        /// <summary>
        /// 修改人
        /// </summary>
        public string Modifier { get; set; }

        /// <summary>
        /// 修改人ID
        /// </summary>
        public decimal? IdModifier { get; set; }

        /// <summary>
        /// 删除时间
        /// </summary>
        public DateTime? DeleteTime { get; set; }

        /// <summary>
        /// 删除人
        /// </summary>
        public string Deleter { get; set; }

        /// <summary>
        /// 删除人ID
        /// </summary>
        public decimal? IdDeleter { get; set; }

        /// <summary>
        /// 数据状态
        /// </summary>
        public bool PS { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 省ID
        /// </summary>
        public decimal IdProvince { get; set; }

        /// <summary>
        /// 市ID
        /// </summary>
        public decimal IdCity { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsValid { get; set; }
    }
}
