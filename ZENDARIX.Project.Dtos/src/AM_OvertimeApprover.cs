/*
 * Join table between overtime application records and approvers. Both ids are marked primary key,
 * so the pair forms a composite key and an approver appears at most once per application.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
   public class AM_OvertimeApprover
    {

        /// <summary>
        /// 加班申请记录表id
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public decimal IdOvertimeApplicationRecords { get; set; }
        /// <summary>
        /// 审批人表id
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public decimal IdApprover { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }


    }
}
