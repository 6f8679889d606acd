namespace ZENDARIX.Project.Dtos.世达
{
    /// <summary>
    /// 代办自定义字段
    /// </summary>
    public class Ref_FormCol_Variablecs
    {
        /// <summary>
        /// 主键
        /// </summary>
        public decimal Id { get; set; }
    }
}
