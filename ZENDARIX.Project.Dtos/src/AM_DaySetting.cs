/*
 * Holds the allowed late-report day count. Unlike most models here, Id has no SqlSugar key or
 * identity attribute.
 */
namespace ZENDARIX.Project.Dtos
{
   public class AM_DaySetting
    {
        /// <summary>
        /// 主键
        /// </summary>
        public decimal Id { get; set; }
        /// <summary>
        /// 补报天数
        /// </summary>
        public decimal Dayes { get; set; }
    }
}
