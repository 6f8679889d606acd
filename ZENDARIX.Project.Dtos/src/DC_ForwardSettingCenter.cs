namespace ZENDARIX.Project.Dtos
{
    //转发设置中心表
    public class DC_ForwardSettingCenter
    {    /// <summary>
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
        /// 转发URL
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 被转发系统名称
        /// </summary>
        public string ForwardSystemName { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string Memo { get; set; }
    }
}
