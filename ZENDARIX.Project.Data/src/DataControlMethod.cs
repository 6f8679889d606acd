/*
 * Computes per-employee data-permission scopes for sales data. It looks up the person and finds
 * the login account whose UserName equals the person's PsnNum. It then takes that account's role
 * Ids and turns the role groups 销售业务 and 销售地区 into lists of division, area-role, customer and
 * contact Ids. Customer scope is a deferred SqlSugar query narrowed by division and city. That
 * query is then replaced wholesale, either by one matching only Id 0 when a role group is missing,
 * or by the whole table for the 主管理员 role and hard-coded person names. GetCustomerIdList composes
 * GetBUIdList and GetAreaIdList, and the contact methods build on it; each method opens and
 * disposes its own client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENDARIX.Project.Dtos;
using ZENDARIX.Project.Dtos.世达;
using System.Linq.Expressions;

namespace ZENDARIX.Project.Data
{
    public class DataControlMethod
    {
        /// <summary>
        /// Builds the customer Id scope for an employee using division Ids taken from BA_SysEnType
        /// rows, unlike GetCustomerIdList, which filters on role Ids. The Where calls only add
        /// conditions; nothing runs against the customer table until the final
        /// Select(...).ToList().
        /// </summary>
        public static List<decimal> GetCustomerId(decimal idPerson)
        {
            SqlSugarContext db = new SqlSugarContext();
            // The using block disposes the client when the method returns. Every list read inside
            // it is materialised with ToList first, so nothing is read after disposal.
            using (var Db = db.DbContext)
            {
                //获取员工
                OR_Person person = Db.Queryable<OR_Person>().First(f => f.Id == idPerson);
                //获取账号信息
                AC_SysUsers user = Db.Queryable<AC_SysUsers>().First(f => f.UserName == person.PsnNum);
                //获取角色
                List<decimal> roleIdList =
                    Db.Queryable<REF_User_Roles>().Where(w => w.IdSysUsers == user.Id).Select(s => s.IdSysRoles).ToList();
                //获取角色名称
                List<string> roleNameList =
                    Db.Queryable<AC_SysRoles>().Where(w => roleIdList.Contains(w.Id)).Select(s => s.Name).ToList();

                // Starts as the whole customer table and is narrowed step by step below. Later
                // assignments replace the query instead of narrowing it, so their order decides
                // the result.
                var query = Db.Queryable<CUS_Customer>();
                //获取业务部角色
                List<string> buRoleList = Db.Queryable<AC_SysRoles>().Where(w => roleIdList.Contains(w.Id)
                                          && w.RoleGroup == "销售业务").Select(s => s.BuName).ToList();
                //获取销售地区角色
                List<decimal> sysAreaIdListTemp = Db.Queryable<AC_SysRoles>().Where(w => roleIdList.Contains(w.Id)
                                          && w.RoleGroup == "销售地区").Select(s => s.Id).ToList();

                if (buRoleList.Count() != 0)
                {
                    // Maps the BuName values of the user's 销售业务 roles to BA_SysEnType Ids
                    // described as 事业部. Customers are then matched on BusinessDivision against
                    // those Ids.
                    List<decimal> buIdList =
                       Db.Queryable<BA_SysEnType>().Where(w => w.Describe == "事业部" && buRoleList.Contains(w.Name)).Select(s => s.Id).ToList();
                    query = query.Where(w => buIdList.Contains(w.BusinessDivision));
                }
                //销售地区筛选
                List<string> areaRoleNameList = Db.Queryable<AC_SysRoles>().Where(w => sysAreaIdListTemp.Contains(w.Id)).Select(s => s.Name).ToList();
                // Area roles are matched to level-2 BA_SysArea rows by equal Name. Only those area
                // Ids are compared against a customer's City.
                List<decimal> sysAreaCodeList = Db.Queryable<BA_SysArea>().Where(w => w.LevelType == 2 && areaRoleNameList.Contains(w.Name)).Select(s => s.Id).ToList();
                // The city filter is skipped when no area row matched or when the user holds the
                // 01_全国级 role. In that case the division filter alone decides the scope.
                if (sysAreaCodeList.Count() != 0 && !areaRoleNameList.Contains("01_全国级"))
                {
                    query = query.Where(w => w.City != null && sysAreaCodeList.Contains(Convert.ToDecimal(w.City)));
                }

                // If the user lacks either an area role or a division role, every earlier filter
                // is discarded. The query then only matches customers whose Id is 0.
                if (sysAreaIdListTemp.Count() == 0 || buRoleList.Count() == 0)
                {
                    query = Db.Queryable<CUS_Customer>().Where(w => w.Id == 0);
                }
                // This check runs last, so the 主管理员 role or one of the two hard-coded names gives
                // the full customer table. That even overrides the Id 0 restriction set just
                // above.
                if (roleNameList.Contains("主管理员") || person.Name == "陈一" || person.Name == "林二")
                {
                    query = Db.Queryable<CUS_Customer>();
                }
                //获取客户id
                List<decimal> newIdList = query.Select(s => s.Id).ToList();


                return newIdList;
            }
        }

        /// <summary>
        /// Returns contacts of customers that are both inside GetCustomerIdList's scope and have
        /// this employee as SalesRepresentativer.
        /// </summary>
        public static List<decimal> GetContactsId(decimal idPerson)
        {
            SqlSugarContext db = new SqlSugarContext();
            using (var Db = db.DbContext)
            {
                //获取客户分类
                List<decimal> idCustomerList = GetCustomerIdList(idPerson);

                // idCustomerList comes from GetCustomerIdList, which returns an empty list on any
                // exception. In that case this list, and so the contact result, is empty.
                List<decimal> newIdList = Db.Queryable<CUS_Customer>().Where(w => w.SalesRepresentativer == idPerson && idCustomerList.Contains(w.Id)).Select(s => s.Id).ToList();

                List<decimal> resultList = Db.Queryable<CUS_Contacts>().Where(w => newIdList.Contains(w.IdCustomer)).Select(s => s.Id).ToList();


                return resultList;
            }
        }

        /// <summary>
        /// 获取销售业务数据权限范围
        /// </summary>
        /// <param name="idPerson"></param>
        /// <returns></returns>
        public static List<decimal> GetBUId(decimal idPerson)
        {
            SqlSugarContext db = new SqlSugarContext();
            using (var Db = db.DbContext)
            {
                //获取员工
                OR_Person person = Db.Queryable<OR_Person>().First(f => f.Id == idPerson);
                //获取账号信息
                AC_SysUsers user = Db.Queryable<AC_SysUsers>().First(f => f.UserName == person.PsnNum);
                //获取角色
                List<decimal> roleIdList =
                    Db.Queryable<REF_User_Roles>().Where(w => w.IdSysUsers == user.Id).Select(s => s.IdSysRoles).ToList();
                //获取角色名称
                List<string> roleNameList =
                    Db.Queryable<AC_SysRoles>().Where(w => roleIdList.Contains(w.Id)).Select(s => s.Name).ToList();

                //获取业务部角色
                List<string> buRoleList = Db.Queryable<AC_SysRoles>().Where(w => roleIdList.Contains(w.Id)
                    && w.RoleGroup == "销售业务").Select(s => s.BuName).ToList();

                //获取事业部父id
                decimal buIdParent = Db.Queryable<BA_SysEnType>().Where(w => w.Describe == "事业部"
                && w.Name == "事业部").Select(s => s.Id).ToList().FirstOrDefault();

                // Stays empty, so the method returns no Ids, when the user has no 销售业务 role. This
                // holds even for the 主管理员 role.
                List<decimal> idsysEnTypeList = new List<decimal>();
                if (buRoleList.Count() != 0)
                {
                    // The administrator gets every child of the 事业部 parent node. If no parent row
                    // exists, buIdParent is 0 and the children of parent 0 are returned instead.
                    if (roleNameList.Contains("主管理员"))
                    {
                        idsysEnTypeList = Db.Queryable<BA_SysEnType>().
                            Where(w => w.IdParent == buIdParent).Select(s => s.Id).ToList();
                    }
                    else
                    {
                        // Non-administrators get only those children whose Name equals the BuName
                        // of one of their 销售业务 roles.
                        idsysEnTypeList = Db.Queryable<BA_SysEnType>().
                            Where(w => w.IdParent == buIdParent && buRoleList.Contains(w.Name)).Select(s => s.Id).ToList();
                    }
                }

                return idsysEnTypeList;
            }
        }

        /// <summary>
        /// 获取是否有主管理员权限
        /// </summary>
        /// <param name="idPerson"></param>
        /// <returns></returns>
        public static bool GetIsAdmin(decimal idPerson)
        {
            // Returns true only when the user's role Ids include the Id of the role named 主管理员.
            SqlSugarContext db = new SqlSugarContext();
            using (var Db = db.DbContext)
            {
                //获取员工
                OR_Person person = Db.Queryable<OR_Person>().First(f => f.Id == idPerson);
                //获取账号信息
                AC_SysUsers user = Db.Queryable<AC_SysUsers>().First(f => f.UserName == person.PsnNum);
                //获取角色
                List<decimal> roleIdList =
                    Db.Queryable<REF_User_Roles>().Where(w => w.IdSysUsers == user.Id).Select(s => s.IdSysRoles).ToList();
                //获取主管理员角色ID
                decimal adminId =
                   (Db.Queryable<AC_SysRoles>().Where(w => w.Name == "主管理员").Select(s => s.Id).ToList()).FirstOrDefault();
                // If no role is named 主管理员, FirstOrDefault yields 0m. The result is then true only
                // for a user linked to a role with Id 0.
                if (roleIdList.Contains(adminId))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 获取业务部数据权限范围
        /// </summary>
        /// <param name="idPerson">员工Id</param>
        /// <returns></returns>
        public static List<decimal> GetBUIdList(decimal idPerson)
        {
            SqlSugarContext db = new SqlSugarContext();
            using (var Db = db.DbContext)
            {
                //获取员工
                OR_Person person = Db.Queryable<OR_Person>().First(f => f.Id == idPerson);
                //获取账号信息
                AC_SysUsers user = Db.Queryable<AC_SysUsers>().First(f => f.UserName == person.PsnNum);
                //获取角色
                List<decimal> roleIdList =
                    Db.Queryable<REF_User_Roles>().Where(w => w.IdSysUsers == user.Id).Select(s => s.IdSysRoles).ToList();
                //获取业务角色ID,筛选所属业务
                List<decimal> idBURoleList =
                    Db.Queryable<AC_SysRoles>().Where(w => roleIdList.Contains(w.Id) && w.RoleGroup == "销售业务").Select(s => s.Id).ToList();

                //获取主管理员角色ID
                decimal adminId =
                   (Db.Queryable<AC_SysRoles>().Where(w => w.Name == "主管理员").Select(s => s.Id).ToList()).FirstOrDefault();
                // Names in this list widen the result to every 销售业务 role in the same way the 主管理员
                // role does.
                List<string> itemList = new List<string>() { "陈一", "周三", "吴四" };
                // Unlike GetBUId, this returns AC_SysRoles Ids, not BA_SysEnType Ids.
                // GetCustomerIdList compares these Ids directly with a customer's
                // BusinessDivision.
                if (roleIdList.Contains(adminId) || itemList.Contains(person.Name))
                {
                    idBURoleList = Db.Queryable<AC_SysRoles>().Where(w => w.RoleGroup == ("销售业务")).Select(s => s.Id).ToList();
                }
                // Runs after the widening step and replaces its result. A name present in both
                // lists ends up with only the role of Id 57. For example, a name in the list above
                // first gets every 销售业务 role and is then reduced to [57].
                if (person.Name == "林二" || person.Name == "陈一")
                {
                    idBURoleList = Db.Queryable<AC_SysRoles>().Where(w => w.Id == 57).Select(s => s.Id).ToList();
                }

                return idBURoleList;
            }
        }

        /// <summary>
        /// 获取销售地区数据权限范围
        /// </summary>
        /// <param name="idPerson"></param>
        /// <returns></returns>
        public static List<decimal> GetAreaIdList(decimal idPerson)
        {
            SqlSugarContext db = new SqlSugarContext();
            using (var Db = db.DbContext)
            {
                //获取员工
                OR_Person person = Db.Queryable<OR_Person>().First(f => f.Id == idPerson);
                //获取账号信息
                AC_SysUsers user = Db.Queryable<AC_SysUsers>().First(f => f.UserName == person.PsnNum);
                //获取角色
                List<decimal> roleIdList =
                    Db.Queryable<REF_User_Roles>().Where(w => w.IdSysUsers == user.Id).Select(s => s.IdSysRoles).ToList();
                //获取销售地区角色ID
                List<decimal> idAreaRoleList =
                    Db.Queryable<AC_SysRoles>().Where(w => roleIdList.Contains(w.Id) && w.RoleGroup == "销售地区").Select(s => s.Id).ToList();
                //获取全国级角色ID
                decimal idNationRole = (Db.Queryable<AC_SysRoles>().Where(w => w.Name == "01_全国级").Select(s => s.Id).ToList()).FirstOrDefault();
                //获取主管理员角色ID
                decimal idMainRole = (Db.Queryable<AC_SysRoles>().Where(w => w.Name == "主管理员").Select(s => s.Id).ToList()).FirstOrDefault();
                //包括的角色ID
                List<decimal> idAllRole = new List<decimal>() { idNationRole, idMainRole };
                //包括的姓名
                List<string> itemList = new List<string>() { "林二", "周三", "吴四" };
                // The 主管理员 role, holding the 01_全国级 area role, or a listed name each expand the
                // result to every 销售地区 role. Otherwise only the user's own area roles are
                // returned.
                if (roleIdList.Contains(idMainRole) || idAreaRoleList.Contains(idNationRole) || itemList.Contains(person.Name))
                {
                    idAreaRoleList = Db.Queryable<AC_SysRoles>().Where(w => w.RoleGroup == ("销售地区")).Select(s => s.Id).ToList();
                }

                return idAreaRoleList;
            }
        }

        /// <summary>
        /// 公共业务 - 获取客户分类ID,筛选客户范围
        /// </summary>
        /// <param name="idPerson">员工ID</param>
        /// <returns></returns>
        public static List<decimal> GetCustomerIdList(decimal idPerson)
        {
            // Any exception inside is logged and turned into an empty list. Callers see no
            // customers rather than an error.
            try
            {
                SqlSugarContext db = new SqlSugarContext();
                using (var Db = db.DbContext)
                {
                    var query = Db.Queryable<CUS_Customer>();

                    //销售业务筛选
                    List<decimal> buRoleIdList = GetBUIdList(idPerson);
                    // With no division roles this filter is skipped, but the empty list still
                    // triggers the Id 0 restriction further down.
                    if (buRoleIdList.Count() != 0)
                    {
                        // Customers match when their BusinessDivision equals one of the 销售业务 role
                        // Ids from GetBUIdList.
                        query = query.Where(w => buRoleIdList.Contains(w.BusinessDivision));
                    }

                    //销售地区筛选
                    List<decimal> areaRoleIdList = GetAreaIdList(idPerson);
                    // Role names are matched to level-2 areas by Name. A customer passes when its
                    // City, converted to decimal, equals one of those area Ids.
                    List<string> areaRoleNameList = Db.Queryable<AC_SysRoles>().Where(w => areaRoleIdList.Contains(w.Id)).Select(s => s.Name).ToList();
                    List<decimal> sysAreaCodeList = Db.Queryable<BA_SysArea>().Where(w => w.LevelType == 2 && areaRoleNameList.Contains(w.Name)).Select(s => s.Id).ToList();

                    if (sysAreaCodeList.Count() != 0)
                    {
                        // When the role name list contains 01_全国级, the city filter is skipped and
                        // division alone decides. That is also the case for users whom
                        // GetAreaIdList expanded to every area role, if 01_全国级 is among them.
                        if (!areaRoleNameList.Contains("01_全国级"))
                        {
                            query = query.Where(w => w.City != null && sysAreaCodeList.Contains(Convert.ToDecimal(w.City)));
                        }
                    }

                    //无权限
                    if (areaRoleIdList.Count() == 0 || buRoleIdList.Count() == 0)
                    {
                        // Runs after both filters and replaces them, so a user missing either
                        // scope only matches customers with Id 0.
                        query = Db.Queryable<CUS_Customer>().Where(w => w.Id == 0);
                    }

                    //获取员工
                    OR_Person person = Db.Queryable<OR_Person>().First(f => f.Id == idPerson);
                    //获取账号信息
                    AC_SysUsers user = Db.Queryable<AC_SysUsers>().First(f => f.UserName == person.PsnNum);
                    //获取角色
                    List<decimal> roleIdList = Db.Queryable<REF_User_Roles>().Where(w => w.IdSysUsers == user.Id).Select(s => s.IdSysRoles).ToList();
                    //获取主管理员角色ID
                    decimal idMainRole = (Db.Queryable<AC_SysRoles>().Where(w => w.Name == "主管理员").Select(s => s.Id).ToList()).FirstOrDefault();
                    //包括的姓名
                    List<string> itemList = new List<string>() { "陈一", "林二", "周三", "吴四" };
                    // Evaluated last, so the 主管理员 role or any of the four hard-coded names gives
                    // the whole customer table. That overrides every restriction above.
                    if (roleIdList.Contains(idMainRole) || itemList.Contains(person.Name))
                    {
                        query = Db.Queryable<CUS_Customer>();
                    }

                    //获取客户
                    List<decimal> ids = query.Select(s => s.Id).ToList();

                    return ids;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is written under the 客户权限 category before the empty list
                // is returned.
                Utils.Log.LogHelper.WriteLog("客户权限", ex.ToString());
                return new List<decimal>();//权限错误直接不显示
            }
        }

        /// <summary>
        /// 公共业务 - 获取联系人ID,筛选客户范围
        /// </summary>
        /// <param name="idPerson">员工ID</param>
        /// <returns></returns>
        public static List<decimal> GetContactsIdList(decimal idPerson)
        {
            // Returns contacts of every customer in GetCustomerIdList's scope, with no
            // SalesRepresentativer check. The query just below keeps only those listed Ids that
            // still exist in the customer table.
            SqlSugarContext db = new SqlSugarContext();
            using (var Db = db.DbContext)
            {
                //获取客户分类
                var idCustomerList = GetCustomerIdList(idPerson);

                //获取客户
                List<decimal> newIdList = Db.Queryable<CUS_Customer>().Where(w => idCustomerList.Contains(w.Id)).Select(s => s.Id).ToList();

                //获取联系人
                List<decimal> ids = Db.Queryable<CUS_Contacts>().Where(w => newIdList.Contains(w.IdCustomer)).Select(s => s.Id).ToList();

                return ids;
            }
        }
    }
}
