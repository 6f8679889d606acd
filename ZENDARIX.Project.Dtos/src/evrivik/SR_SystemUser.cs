/*
 * Login user row: account, display name, role id (pointing at SR_SystemRole.Id), password string
 * and a freeze flag islock. The freeze flag is kept separately from the Ps validity flag.
 */
using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos.evrivik
{
    public class SR_SystemUser
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        ///是否有效 
        /// </summary>
        public bool Ps { get; set; }
        /// <summary>
        /// Both times are non-nullable. A new user therefore needs ModifyTime set as well, or it
        /// stays at DateTime.MinValue.
        /// </summary>
        public DateTime CreateTime { get; set; }
        public DateTime ModifyTime { get; set; }
        /// <summary>
        ///账户名 
        /// </summary>
        public string Account { get; set; }
        /// <summary>
        ///用户名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        ///角色ID 
        /// </summary>
        public decimal Idrole { get; set; }
        /// <summary>
        ///密码 
        /// </summary>
        public string Passsword { get; set; }
        /// <summary>
        /// 是否冻结
        /// </summary>
        public bool islock { get; set; }
    }
}
