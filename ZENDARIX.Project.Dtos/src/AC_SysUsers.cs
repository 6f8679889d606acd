namespace ZENDARIX.Project.Dtos
{
    /// <summary>
    /// 系统账号
    /// </summary>
    public class AC_SysUsers
    {
        /// <summary>
        /// 主键
        /// </summary>
        public decimal Id { get; set; }

        /// <summary>
        /// 用户名（员工工号）
        /// </summary>
        public string UserName { get; set; }
    }
}
