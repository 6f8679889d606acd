/*
 * Maps a request to move out of a dormitory. It records the creator and creation time, a byte
 * State using the same 0 to 3 approval codes as room adjustment requests, the hoped-for exit date,
 * the employment-status type, a memo and the approval instance id. Unlike DM_AdjustRoomApply, it
 * carries no IdRoom. HopeExitDate is non-nullable, so if it is never set it reads as
 * DateTime.MinValue.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    public class DM_ExitRoomApply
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
        /// 希望退房时间
        /// </summary>
        public DateTime HopeExitDate { get; set; }

        /// <summary>
        /// 任职状态类型
        /// </summary>
        public string ExitType { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 钉钉审批实例ID
        /// </summary>
        public string ProcessInstanceId { get; set; }
    }
}
