/*
 * Keeps process-wide in-memory copies of nine database tables, each read in full on first use and
 * then served from memory. Each table has a public static list field and a static property. The
 * property's getter fills the field from a new SqlSugarContext when it is null and returns it. The
 * setter, or a direct write to the field, replaces the copy. Writing null to either clears that
 * table's copy so the next read queries again, and rows changed in the database are not seen until
 * then.
 */
using ZENDARIX.Project.Dtos;
using SqlSugar;
using System.Collections.Generic;

namespace ZENDARIX.Project.Data
{
    /// <summary>
    /// All members are static, so every caller in the process shares the same lists, and a caller
    /// that changes a returned list changes it for everyone.
    /// </summary>
    public class Loading
    {
        /// <summary>
        /// 部门表
        /// </summary>
        public static List<OR_Department> department = null;

        /// <summary>
        /// 部门表自动提取
        /// </summary>
        public static List<OR_Department> or_department
        {
            get
            {
                // Null is the only signal for "not loaded". Once the field holds a list, even an
                // empty one from an empty table, this branch is skipped and the database is not
                // read again.
                if (department == null)
                {
                    SqlSugarContext sql = new SqlSugarContext();
                    // The client is disposed when the block ends. ToList has already run the query
                    // and built the list by then, so the cached rows stay usable afterwards.
                    using (var to = sql.DbContext)
                    {
                        // Loads every row with no filter or ordering, so the list follows whatever
                        // order the database returns.
                        department = to.Queryable<OR_Department>().ToList();
                    }
                }
                // Returns the cached list itself, not a copy, so later reads get the same
                // instance.
                return department;
            }
            // Assigning null drops the cache and makes the next get reload from the table.
            // Assigning a list makes it the copy all readers see.
            set { department = value; }
        }

        /// <summary>
        /// 员工表
        /// </summary>
        public static List<OR_Person> person = null;

        /// <summary>
        /// 员工表自动提取
        /// </summary>
        public static List<OR_Person> or_person
        {
            // Same lazy load as or_department, for the OR_Person rows, backed by the person field.
            get
            {
                if (person == null)
                {
                    SqlSugarContext sql = new SqlSugarContext();
                    using (var to = sql.DbContext)
                    {
                        person = to.Queryable<OR_Person>().ToList();
                    }
                }
                return person;
            }
            set { person = value; }
        }

        /// <summary>
        /// 角色表
        /// </summary>
        public static List<AC_SysRoles> sysroles = null;

        /// <summary>
        /// 角色表自动提取
        /// </summary>
        public static List<AC_SysRoles> ac_sysroles
        {
            get
            {
                // The roles table is only queried here, on the first read while sysroles is null.
                if (sysroles == null)
                {
                    SqlSugarContext sql = new SqlSugarContext();
                    using (var to = sql.DbContext)
                    {
                        sysroles = to.Queryable<AC_SysRoles>().ToList();
                    }
                }
                return sysroles;
            }
            set { sysroles = value; }
        }

        /// <summary>
        /// 用户表
        /// </summary>
        public static List<AC_SysUsers> sysusers = null;

        /// <summary>
        /// 用户表自动提取
        /// </summary>
        public static List<AC_SysUsers> ac_sysusers
        {
            get
            {
                if (sysusers == null)
                {
                    SqlSugarContext sql = new SqlSugarContext();
                    using (var to = sql.DbContext)
                    {
                        sysusers = to.Queryable<AC_SysUsers>().ToList();
                    }
                }
                return sysusers;
            }
            set { sysusers = value; }
        }

        /// <summary>
        /// 用户角色表
        /// </summary>
        public static List<REF_User_Roles> user_roles = null;

        /// <summary>
        /// 用户角色表自动提取
        /// </summary>
        public static List<REF_User_Roles> ref_user_roles
        {
            get
            {
                // The user-role links load separately from the users and roles, so each of the
                // three lists can be reset on its own.
                if (user_roles == null)
                {
                    SqlSugarContext sql = new SqlSugarContext();
                    using (var to = sql.DbContext)
                    {
                        user_roles = to.Queryable<REF_User_Roles>().ToList();
                    }
                }
                return user_roles;
            }
            set { user_roles = value; }
        }

        /// <summary>
        /// 章节类型表
        /// </summary>
        public static List<BA_SysEnType> sysentype = null;

        /// <summary>
        /// 章节类型表自动提取
        /// </summary>
        public static List<BA_SysEnType> ba_sysentype
        {
            get
            {
                if (sysentype == null)
                {
                    SqlSugarContext sql = new SqlSugarContext();
                    using (var to = sql.DbContext)
                    {
                        sysentype = to.Queryable<BA_SysEnType>().ToList();
                    }
                }
                return sysentype;
            }
            set { sysentype = value; }
        }

        /// <summary>
        /// 表单表
        /// </summary>
        public static List<BA_SysArea> sysarea = null;

        /// <summary>
        /// 表单表自动提取
        /// </summary>
        public static List<BA_SysArea> ba_sysarea
        {
            get
            {
                // Loads the whole BA_SysArea table into sysarea the first time ba_sysarea is read.
                if (sysarea == null)
                {
                    SqlSugarContext sql = new SqlSugarContext();
                    using (var to = sql.DbContext)
                    {
                        sysarea = to.Queryable<BA_SysArea>().ToList();
                    }
                }
                return sysarea;
            }
            set { sysarea = value; }
        }

        /// <summary>
        /// 操作码
        /// </summary>
        public static List<Dtos.世达.Enum_ValueOpe> valueope = null;

        /// <summary>
        /// 操作码自动提取
        /// </summary>
        public static List<Dtos.世达.Enum_ValueOpe> enum_valueope
        {
            get
            {
                if (valueope == null)
                {
                    SqlSugarContext sql = new SqlSugarContext();
                    using (var to = sql.DbContext)
                    {
                        // Reads the full Enum_ValueOpe table through a fresh context, the same way
                        // as the other getters in this class.
                        valueope = to.Queryable<Dtos.世达.Enum_ValueOpe>().ToList();
                    }
                }
                return valueope;
            }
            set { valueope = value; }
        }

        /// <summary>
        /// Backing field of dataperm_formcolinfo. Writing to it directly has the same effect as the
        /// property setter, including null forcing a reload.
        /// </summary>
        public static List<Dtos.世达.DataPerm_FormColInfo> formcolinfo = null;

        /// <summary>
        /// 表单列表
        /// </summary>
        public static List<Dtos.世达.DataPerm_FormColInfo> dataperm_formcolinfo
        {
            get
            {
                if (formcolinfo == null)
                {
                    SqlSugarContext sql = new SqlSugarContext();
                    using (var to = sql.DbContext)
                    {
                        formcolinfo = to.Queryable<Dtos.世达.DataPerm_FormColInfo>().ToList();
                    }
                }
                return formcolinfo;
            }
            set { formcolinfo = value; }
        }

        /// <summary>
        /// Like the other fields, this starts null, so nothing is read until ref_formcol_variablecs
        /// is first accessed.
        /// </summary>
        public static List<Dtos.世达.Ref_FormCol_Variablecs> formcol_variablecs = null;

        /// <summary>
        /// 代办自定义字段
        /// </summary>
        public static List<Dtos.世达.Ref_FormCol_Variablecs> ref_formcol_variablecs
        {
            get
            {
                if (formcol_variablecs == null)
                {
                    SqlSugarContext sql = new SqlSugarContext();
                    using (var to = sql.DbContext)
                    {
                        // Reads the full Ref_FormCol_Variablecs table through a fresh context, in
                        // the same way as every other getter here.
                        formcol_variablecs = to.Queryable<Dtos.世达.Ref_FormCol_Variablecs>().ToList();
                    }
                }
                return formcol_variablecs;
            }
            // Assigning null here clears this cache, so the next read of ref_formcol_variablecs
            // queries the table again.
            set { formcol_variablecs = value; }
        }
    }
}
