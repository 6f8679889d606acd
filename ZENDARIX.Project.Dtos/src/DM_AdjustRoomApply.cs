/*
 * Maps a request to change dormitory rooms. It records who created it and when, the room, the
 * hoped-for adjustment date, the approval instance id and a byte State from 0 to 3. HopeCheckDate
 * is non-nullable, so if it is never set it reads as DateTime.MinValue rather than the month end
 * its comment describes.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    public class DM_AdjustRoomApply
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
        public decimal IdCreater { get; set; }

        /// <summary>
        /// 数据状态
        /// </summary>
        public bool PS { get; set; }

        /// <summary>
        /// 申请状态 0待审批 1审批中 2通过 3不通过
        /// </summary>
        public byte State { get; set; }

        /// <summary>
        /// 房间Id
        /// </summary>
        public decimal IdRoom { get; set; }

        /// <summary>
        /// 希望调整时间  YYYY-MM-DD  单独填年与月  不选默认每月月底
        /// </summary>
        public DateTime HopeCheckDate { get; set; }

        /// <summary>
        /// 钉钉审批实例ID
        /// </summary>
        public string ProcessInstanceId { get; set; }
    }
}
