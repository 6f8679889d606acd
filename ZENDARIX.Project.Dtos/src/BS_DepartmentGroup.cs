/*
 * Maps a chat group for a department with its owner id, name, a Guid identifier separate from the
 * numeric key, department code, chat session id and creation time. The role id is stored as text,
 * even though the other ids in these models are decimals.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    public class BS_DepartmentGroup
    {
        /// <summary>
        /// 主键
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 创始人ID
        /// </summary>
        public decimal? IdOwner { get; set; } 
        /// <summary>
        /// 群名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 全局惟一标识符
        /// </summary>
        public Guid GroupGId { get; set; }

        /// <summary>
        /// 部门编码
        /// </summary>
        public string  CodeDepartment { get; set; }
        /// <summary>
        /// 部门群会话ID
        /// </summary>
        public string ChatId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// 角色ID
        /// </summary>
        public  string IdRole { get; set; }

        /// <summary>
        /// Nullable, so a group can have no auto-group value, which is different from an explicit
        /// false.
        /// </summary>
        public bool? ISAutoGroup { get; set; }

    }
}
