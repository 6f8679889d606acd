namespace ZENDARIX.Project.Dtos
{
    //转发任务中心
    public class DC_ForwardTaskCenter
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 转发设置中心ID
        /// </summary>
        public decimal  IdForwardSettingCenter { get; set; }
        /// <summary>
        /// 数据中心回调详情ID
        /// </summary>
        public decimal IdDataCenterCallbackDetail { get; set; }
        /// <summary>
        /// 数据有效性
        /// </summary>
        public bool PS { get; set; }
        /// <summary>
        /// 处理日志
        /// </summary>
        public string ProcessingLog { get; set; }
        /// <summary>
        /// 任务状态， 0 - 未处理， 10 - 处理中， 20 - 处理成功， 30 - 处理失败
        /// </summary>
        public short Status { get; set; }
    }
}
