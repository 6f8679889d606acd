/*
 * Links a system user to a third-party account's open and unified ids. The user id is the primary
 * key, so each user has one binding.
 */
using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos
{
    public class AC_AccountBinding
    {

        [SugarColumn(IsPrimaryKey = true)]
        public decimal IdSysUsers { get; set; }
        public Guid GidThirdSystem { get; set; }
        public string OpenID { get; set; }
        public string UnifiedID { get; set; }
    }
}
