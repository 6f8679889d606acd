/*
 * Maps a menu node in a tree. Each row names its parent through CodeParent, MenuType separates
 * groups (1) from menus (2), and the nullable short Order sorts siblings. Flags control whether
 * viewing needs permission, whether the node shows on the client and whether it is a leaf. Code is
 * the key.
 */
using System;
using System.Collections.Generic;

namespace ZENDARIX.Project.Dtos
{
    public class BA_SysMenu
    {
        /// <summary>
        /// 菜单代码
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public string Code { get; set; }

        /// <summary>
        /// 父级代码
        /// </summary>
        public string CodeParent { get; set; }

        /// <summary>
        /// 菜单名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 图标的值=文件名 
        /// </summary>
        public string Icon { get; set; }
        /// <summary>
        /// 图标类型 0文件名图片，1base64编码图片,10ICON25
        /// </summary>
        public byte? IconType { get; set; }
        /// <summary>
        /// 图标颜色
        /// </summary>
        public string IconColor { get; set; }

        /// <summary>
        /// 菜单类型 1菜单组 2菜单
        /// </summary>
        public byte MenuType { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 同层排序
        /// </summary>
        public short? Order { get; set; }

        /// <summary>
        /// 是否系统定义
        /// </summary>
        public bool? IsSysDefine { get; set; }

        /// <summary>
        /// 是否需要查看权限
        /// </summary>
        public bool IsAuthority { get; set; }

        /// <summary>
        /// 终端是否显示
        /// </summary>
        public bool IsVisibled { get; set; }

        /// <summary>
        /// 是否末级
        /// </summary>
        public bool IsEndGrade { get; set; }

        /// <summary>
        /// IsIgnore keeps SqlSugar from reading or writing this list as a column, so it is null
        /// after a query unless other code fills it with the menu's BA_FunctionAuth entries.
        /// </summary>
        [SqlSugar.SugarColumn(IsIgnore = true)]
        public List<BA_FunctionAuth> Funcs { set; get; }
    }
}
