using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:OR_Department 
    /// Default:
    /// Creation Time: 2020-07-03 18:14:10 
    /// </summary>
    public class OR_Department
    {
        /// <summary>
        /// Desc:部门CodeDepartment
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string CodeDepartment { get; set; }

        /// <summary>
        /// Desc:父部门的CodeDepartment
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Code { get; set; }

        /// <summary>
        /// Desc:创建时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// Desc:部门名称
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Name { get; set; }

        /// <summary>
        /// Desc:等级
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte? iGrade { get; set; }

        /// <summary>
        /// Desc:在父部门下排序 动态显示时排序
        /// Default:
        /// Nullable:True
        /// </summary>           
        public bool? bEnd { get; set; }
    }
}
