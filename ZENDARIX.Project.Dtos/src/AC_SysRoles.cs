/*
 * Maps a role with its code, name, group and business-unit name. RFlags starts at 0, so a role
 * built in code without setting it counts as an ordinary role until it is set to 1 for management.
 */
namespace ZENDARIX.Project.Dtos
{
   public class AC_SysRoles
    {
        /// <summary>
        /// 主键
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 角色编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 角色名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 角色组
        /// </summary>
        public string RoleGroup { get; set; }
        /// <summary>
        /// 事业部名称
        /// </summary>
        public string BuName { get; set; }
        /// <summary>
        /// 角色类型 （0普通角色 1管理角色）
        /// </summary>
        public int RFlags { get; set; } = 0;
    }
}
