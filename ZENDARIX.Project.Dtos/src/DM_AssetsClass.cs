namespace ZENDARIX.Project.Dtos
{
    /// <summary>
    /// 资产类别表
    /// </summary>
    public class DM_AssetsClass
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsIdentity = true, IsPrimaryKey = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 数据状态
        /// </summary>
        public bool PS { get; set; }

        /// <summary>
        /// 类别名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
    }
}
