/*
 * Defines one permission entry under a menu. MenuCode names the menu, InIdCode identifies the
 * control within the page, and Code, Name and Description label it. Icon works with IconType to
 * choose how the icon is read, and IconColor tints it. IconType is nullable, so an entry may have
 * no icon type at all. BA_SysMenu can carry these entries in its unmapped Funcs list.
 */
namespace ZENDARIX.Project.Dtos
{
    public class BA_FunctionAuth
    {
        /// <summary>
        /// 主键
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 菜单代码
        /// </summary>
        public string MenuCode { get; set; }
        /// <summary>
        /// 页面内部标识  Command.SysCode+Command.Tab
        /// </summary>
        public string InIdCode { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 图标Key的值=文件名的时候使用文字高度，用于单条查询的时候填充（只用于服务端向客户端填充ICON25时数据的需要）
        /// </summary>
        public string Icon { get; set; }
        /// <summary>
        /// 图标类型 0文件名图片，1base64编码图片,10ICON25,11ICON165
        /// </summary>
        public byte? IconType { get; set; }
        /// <summary>
        /// 图标颜色
        /// </summary>
        public string IconColor { get; set; }
    }
}
