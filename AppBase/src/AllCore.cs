namespace AppBase
{
    /// <summary>
    /// 宜搭应用的表单Id与字段Id
    /// </summary>
    public class AllCore
    {
        #region 表单
        /// <summary>分销/直供客户</summary>
        public static string formid_distributionCust = "FORM-SFA-DISTRIBUTION-CUST";
        /// <summary>渠道客户</summary>
        public static string formid_channelCust = "FORM-SFA-CHANNEL-CUST";
        /// <summary>终端客户</summary>
        public static string formid_terminalCust = "FORM-SFA-TERMINAL-CUST";
        /// <summary>推广会-HT（审批）</summary>
        public static string formid_PMHTFormId = "FORM-SFA-PM-HT";
        /// <summary>推广会及其他活动-非销售（审批）</summary>
        public static string formid_PMFormId_NoSales = "FORM-SFA-PM-NOSALES";
        #endregion

        #region 分页
        /// <summary>页码</summary>
        public static string pageindex = "1";
        /// <summary>每页条数</summary>
        public static string pageSize = "100";
        #endregion

        #region 客户表单字段
        /// <summary>客户代码</summary>
        public static string field_custCode = "textField_kv0cmg9c";
        /// <summary>客户名称</summary>
        public static string field_custName = "textField_kv0cmg9d";
        /// <summary>省</summary>
        public static string field_province = "textField_kv0cmg9e";
        /// <summary>SAP客户代码</summary>
        public static string field_custSAPCode = "textField_kv0cmg9f";
        /// <summary>业务员工号</summary>
        public static string field_salesUserId = "textField_kv0cmg9g";
        /// <summary>业务员姓名</summary>
        public static string field_salesName = "textField_kv0cmg9h";
        /// <summary>客户状态</summary>
        public static string field_custState = "textField_kv0cmg9i";
        /// <summary>市</summary>
        public static string field_custCity = "textField_kv0cmg9j";
        /// <summary>客户管理区域</summary>
        public static string field_custArea = "textField_kv0cmg9k";
        /// <summary>客户地址</summary>
        public static string field_custAddress = "textField_kv0cmg9l";
        /// <summary>客户性质</summary>
        public static string field_custNature = "textField_kv0cmg9m";
        /// <summary>客户电话</summary>
        public static string field_custPhone = "textField_kv0cmg9n";
        /// <summary>事业部</summary>
        public static string field_custBu = "textField_kv0cmg9o";
        /// <summary>邮编</summary>
        public static string field_custPostCode = "textField_kv0cmg9p";
        /// <summary>经销商</summary>
        public static string field_custDistributor = "textField_kv0cmg9q";
        #endregion

        #region 联系人表单字段
        /// <summary>事业部</summary>
        public static string field_buName = "textField_kv0d1a01";
        /// <summary>客户名称</summary>
        public static string field_companyName = "textField_kv0d1a02";
        /// <summary>客户代码</summary>
        public static string field_companyCode = "textField_kv0d1a03";
        /// <summary>联系人</summary>
        public static string field_contactName = "textField_kv0d1a04";
        /// <summary>联系电话</summary>
        public static string field_contactPhone = "textField_kv0d1a05";
        /// <summary>邮箱</summary>
        public static string field_email = "textField_kv0d1a06";
        /// <summary>客户状态</summary>
        public static string field_contactState = "textField_kv0d1a07";
        /// <summary>业务员姓名</summary>
        public static string field_sales = "textField_kv0d1a08";
        /// <summary>业务员工号</summary>
        public static string field_contactSalesUserId = "textField_kv0d1a09";
        /// <summary>客户管理区域</summary>
        public static string field_area = "textField_kv0d1a10";
        #endregion

        #region 推广会审批字段（是/否）
        /// <summary>HT：是否已冻结库存</summary>
        public static string field_Dongjie = "textField_l0aml0v5";
        /// <summary>HT：是否已还原库存</summary>
        public static string field_Return = "textField_l0aml0v6";
        /// <summary>HT：是否已创建ICS活动</summary>
        public static string field_PMisSync = "textField_l0aml0v7";
        /// <summary>非销售：是否已冻结库存</summary>
        public static string field_Dongjie_NoSales = "textField_l0aml0v5";
        /// <summary>非销售：是否已还原库存</summary>
        public static string field_Return_NoSales = "textField_l0aml0v6";
        /// <summary>非销售：是否已创建ICS活动</summary>
        public static string field_PMisSync_NoSales = "textField_l0aml0v7";
        #endregion
    }
}
