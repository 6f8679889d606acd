/*
 * Holds one resident's dormitory check-in profile: nationality, position, education and resident
 * type, plus the room and check-in date. IdRoom and RoomCheckDate are both nullable, so a profile
 * can exist with no room. DM_PersonCheckRecords logs changes against the same IdPerson.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    public class DM_PersonCheckInfo
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsIdentity = true, IsPrimaryKey = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 入住人ID
        /// </summary>
        public decimal IdPerson { get; set; }

        /// <summary>
        /// 国籍
        /// </summary>
        public string Nationality { get; set; }

        /// <summary>
        /// 职位
        /// </summary>
        public string Position { get; set; }

        /// <summary>
        /// 学历
        /// </summary>
        public string Education { get; set; }

        /// <summary>
        /// 入住人类型（高/中/技/普）
        /// </summary>
        public string PersonType { get; set; }

        /// <summary>
        /// 入住房间ID
        /// </summary>
        public decimal? IdRoom { get; set; }

        /// <summary>
        /// 入住时间
        /// </summary>
        public DateTime? RoomCheckDate { get; set; }
    }
}
