/*
 * Link row between an attachment id and a customer id. A free-text Type names the document kind,
 * such as business licence, transfer screenshot, agreement, ERP account screenshot or ID photo, so
 * lookups depend on matching that text exactly.
 */
using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos.世达
{
    public class BA_Attachment_Cust
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 附件Id
        /// </summary>
        public decimal IdAttachment { get; set; }
        /// <summary>
        /// 客户Id
        /// </summary>
        public decimal IdCustomer { get; set; }

        /// <summary>
        /// 营业执照/公司转账截图/协议/ERP账号截图/证件照/其他 
        /// </summary>
        public string Type { get; set; }
    }
}
