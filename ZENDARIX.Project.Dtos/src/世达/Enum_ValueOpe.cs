namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// 操作码
    /// </summary>
    public class Enum_ValueOpe
    {
        /// <summary>
        /// 主键
        /// </summary>
        public decimal Id { get; set; }
    }
}
