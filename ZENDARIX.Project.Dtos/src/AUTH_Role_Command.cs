/*
 * Pairs a role id with a function permission id. Neither property is marked as a key.
 */
namespace ZENDARIX.Project.Dtos
{
    public class AUTH_Role_Command
    {
        public decimal IdSysRoles { get; set; }
        public decimal IdFunctionAuth { get; set; }
    }
}
