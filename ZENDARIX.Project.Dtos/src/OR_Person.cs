namespace ZENDARIX.Project.Dtos
{
    /// <summary>
    /// CRM_人员
    /// </summary>
    public class OR_Person
    {
        /// <summary>
        /// 主键
        /// </summary>
        public decimal Id { get; set; }

        /// <summary>
        /// 工号，与账号的用户名相同
        /// </summary>
        public string PsnNum { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 所属部门（OR_Department.CodeDepartment）
        /// </summary>
        public string CodeDepartment { get; set; }
    }
}
