/*
 * Maps a building in a park, linked by IdPark, with a name and a byte Type. It carries the full
 * audit set of creator, modifier and deleter, with their ids and times. Only CreateTime is
 * non-nullable among the audit times, so a new row needs nothing else from the audit fields.
 * DM_Floor rows refer to a building through IdBuilding.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    public class DM_Building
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
        /// 园区ID
        /// </summary>
        public decimal IdPark { get; set; }

        /// <summary>
        /// 楼栋名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 类型 0：宿舍 1：办公
        /// </summary>
        public byte Type { get; set; }
    }
}
