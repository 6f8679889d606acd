/*
 * Role row with an identity key, a validity flag and a name. SR_SystemUser.Idrole holds this Id.
 */
using SqlSugar;

namespace ZENDARIX.Project.Dtos.evrivik
{
    public class SR_SystemRole
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        ///是否有效 
        /// </summary>
        public bool Ps { get; set; }
        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleName { get; set; }
    }
}
