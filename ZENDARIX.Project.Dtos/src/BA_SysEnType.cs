namespace ZENDARIX.Project.Dtos
{
    /// <summary>
    /// 枚举类型（事业部、客户类型、客户性质、区域、拜访类型等）
    /// </summary>
    public class BA_SysEnType
    {
        /// <summary>
        /// 主键
        /// </summary>
        public decimal Id { get; set; }

        /// <summary>
        /// 上级Id
        /// </summary>
        public decimal? IdParent { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 分类描述，如 事业部、客户类型
        /// </summary>
        public string Describe { get; set; }
    }
}
