/*
 * Logs each change to a resident's stay. OperateType is 0 for an extension and 1 for an
 * adjustment, and the row holds the old and new room ids, the operation Date, and the operator's
 * id, name and time of action. Both room ids are nullable, so a row may leave either room empty,
 * for example an extension that moves no one. The operator fields are non-nullable, so every row
 * records who acted.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    public class DM_PersonCheckRecords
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
        /// 修改入住操作类型（0续住/1调整）
        /// </summary>
        public byte OperateType { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// 原房间ID
        /// </summary>
        public decimal? IdOldRoom { get; set; }

        /// <summary>
        /// 修改后房间ID
        /// </summary>
        public decimal? IdNewRoom { get; set; }

        /// <summary>
        /// 操作人ID
        /// </summary>
        public decimal IdOperater { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperaterName { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperateDate { get; set; }
    }
}
