namespace ZENDARIX.Project.Dtos
{
    //数据中心回调详情表
    public class DC_DataCenterCallbackDetail
    {
        /// <summary>
        /// 主键
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 数据中心配置编码
        /// </summary>
        public string CodeDataCenterSetting { get; set; }
        /// <summary>
        /// 数据有效性
        /// </summary>
        public bool PS { get; set; }
        /// <summary>
        /// 表单体
        /// </summary>
        public string FormBody { get; set; }
        /// <summary>
        /// 回调URL
        /// </summary>
        public string FormServer { get; set; }
        /// <summary>
        /// 回调类型
        /// </summary>
        public string CodeEventType { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string Signature { get; set; }
        /// <summary>
        /// 时间戳
        /// </summary>
        public string Timestamp { get; set; }
        /// <summary>
        /// 随机码
        /// </summary>
        public string Nonce { get; set; }
    }
}
