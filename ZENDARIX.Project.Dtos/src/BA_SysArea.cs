/*
 * Maps an administrative area that points to its parent area through the nullable idSysArea, so
 * rows form a tree, and a null parent leaves an area without one. Each area has several name
 * forms, postal and city codes, and float longitude and latitude. LevelType gives its level and
 * OrderBy its sort position, and because OrderBy is a byte, sort values cannot exceed 255. Id
 * carries no SqlSugar key or identity attribute.
 */
namespace ZENDARIX.Project.Dtos
{
    public class BA_SysArea
    {
        /// <summary>
        /// 主键
        /// </summary>
        public decimal Id { get; set; }

        /// <summary>
        /// 上级区域编码
        /// </summary>
        public decimal? idSysArea { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 名称拼音
        /// </summary>
        public string PinYinName { get; set; }
        /// <summary>
        /// 城市代码
        /// </summary>
        public string CityCode { get; set; }
        /// <summary>
        /// 经度
        /// </summary>
        public float lng { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public float Lat { get; set; }
        /// <summary>
        /// 行政级别全称
        /// </summary>
        public string MergerName { get; set; }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string ZipCode { get; set; }
        /// <summary>
        /// 区域简写
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// 百度城市代码
        /// </summary>
        public string BaiDuCode { get; set; }
        /// <summary>
        /// 层级类型
        /// </summary>
        public byte LevelType { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public byte OrderBy { get; set; }
    }
}
