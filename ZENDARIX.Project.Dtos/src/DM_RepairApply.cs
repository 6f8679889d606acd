/*
 * Maps a dormitory room repair request. It records the creator and creation time, the room, a
 * memo, a contact phone, the approval instance id and Requestid, which holds the third-party
 * request's id. State is a byte from 0 to 2, and attachments are linked through
 * DM_RepairApplyAttachment.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    public class DM_RepairApply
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
        /// 申请状态 0已申请 1维修中 2维修完成
        /// </summary>
        public byte State { get; set; }

        /// <summary>
        /// 房间Id
        /// </summary>
        public decimal IdRoom { get; set; }

        /// <summary>
        /// Free-text description that goes with the request; it has no declared length or
        /// nullability rule on the model.
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 钉钉审批实例ID
        /// </summary>
        public string ProcessInstanceId { get; set; }
        /// <summary>
        /// 第三方申请单的ID，需要唯一
        /// </summary>
        public string Requestid { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string MobilePhone { get; set; }
    }
}
