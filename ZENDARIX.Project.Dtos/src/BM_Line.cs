/*
 * Maps a commuter bus line with its first and last stations, a State code and an audit trail of
 * who created, modified, deleted and released it, and when. Runs refer to a line through IdLine,
 * and stations refer to a run through IdClass, giving a line, run and station tree. The two
 * ignored lists hold this tree in memory. Among the audit times only CreateTime is non-nullable,
 * so a new line needs nothing but its creation time.
 */
using System;
using System.Collections.Generic;

namespace ZENDARIX.Project.Dtos
{
    public class BM_Line
    {
        /// <summary>
        /// 主键
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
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
        /// 是否有效
        /// </summary>
        public bool PS { get; set; }

        /// <summary>
        /// 首站
        /// </summary>
        public string StartStation { get; set; }
        /// <summary>
        /// 末站
        /// </summary>
        public string EndStation { get; set; }
        /// <summary>
        /// 状态（0草稿，1启用，2停用）
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// 发布人ID
        /// </summary>
        public decimal? IdRelease { get; set; }
        /// <summary>
        /// 发布人
        /// </summary>
        public string Releaser { get; set; }
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime? ReleaseTime { get; set; }
        /// <summary>
        /// Not mapped, so it is never stored and stays null after a query until it is filled with
        /// the line's BM_Class rows.
        /// </summary>
        [SqlSugar.SugarColumn(IsIgnore=true)]
        public List<BM_Class> Classlist { get; set; }
    }
}
