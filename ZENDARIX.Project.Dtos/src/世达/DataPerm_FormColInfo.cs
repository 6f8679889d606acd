namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// 表单列
    /// </summary>
    public class DataPerm_FormColInfo
    {
        /// <summary>
        /// 主键
        /// </summary>
        public decimal Id { get; set; }
    }
}
