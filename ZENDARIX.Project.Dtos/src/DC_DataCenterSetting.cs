namespace ZENDARIX.Project.Dtos
{
    //数据中心配置表
    public class DC_DataCenterSetting
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public string Code { get; set; }
        /// <summary>
        /// 数据有效性
        /// </summary>
        public bool PS { get; set; }
        /// <summary>
        /// 数据中心名称
        /// </summary>
        public string Name { get; set; }
    }

}
