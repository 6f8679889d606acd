/*
 * Seeds the SFA tables with three persons, their users, roles, business-unit types, areas,
 * customers and contacts, then checks the customer, contact, admin, business-unit and area id sets
 * that DataControlMethod gives each person. xUnit builds a new instance for every fact, so the
 * constructor truncates and reseeds before each one and no fact sees another's rows. LoadingTests
 * checks separately that Loading.or_person keeps the list from its first read.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZENDARIX.Project.Data;
using ZENDARIX.Project.Dtos;

namespace SFA.Tests
{
    /// <summary>
    /// Persons: 1 an admin, 2 a salesperson with the HT business role and the 上海市 area role, 3 with no role.
    /// Customers: 100 HT in 上海, 101 HT in 广州, 102 PPE in 上海.
    /// </summary>
    public class DataControlMethodTests
    {
        public DataControlMethodTests()
        {
            // The users' UserName values equal the persons' PsnNum. That pairs person 1 with user
            // 21, person 2 with user 22 and person 3 with user 23, and the role links hang off
            // those user ids: 21 has 主管理员, 22 has HT and 上海市, and 23 has none.
            Db.Truncate(Db.Sfa, "OR_Person", "AC_SysUsers", "REF_User_Roles", "AC_SysRoles", "BA_SysEnType", "BA_SysArea", "CUS_Customer", "CUS_Contacts");
            Db.Execute(Db.Sfa, @"
                INSERT INTO OR_Person (Id, PsnNum, Name) VALUES (1, 'A001', '管理员甲'), (2, 'S002', '业务员乙'), (3, 'N003', '职员丙');
                INSERT INTO AC_SysUsers (Id, UserName) VALUES (21, 'A001'), (22, 'S002'), (23, 'N003');
                INSERT INTO AC_SysRoles (Id, Name, RoleGroup, BuName) VALUES (31, '主管理员', '系统', NULL),
                    (32, 'HT', '销售业务', 'HT'), (33, 'PPE', '销售业务', 'PPE'), (34, '上海市', '销售地区', NULL), (35, '01_全国级', '销售地区', NULL);
                INSERT INTO REF_User_Roles (IdSysUsers, IdSysRoles) VALUES (21, 31), (22, 32), (22, 34);
                INSERT INTO BA_SysEnType (Id, IdParent, Name, `Describe`) VALUES (40, NULL, '事业部', '事业部'), (41, 40, 'HT', '事业部'), (42, 40, 'PPE', '事业部');
                INSERT INTO BA_SysArea (Id, Name, LevelType) VALUES (310100, '上海市', 2), (440100, '广州市', 2);
                INSERT INTO CUS_Customer (Id, CusCode, BusinessDivision, City, SalesRepresentativer) VALUES
                    (100, 'C100', 32, 310100, 2), (101, 'C101', 32, 440100, 2), (102, 'C102', 33, 310100, 2);
                INSERT INTO CUS_Contacts (Id, IdCustomer, Name) VALUES (200, 100, '联系人一'), (201, 101, '联系人二'), (202, 100, '联系人三');");
        }

        [Fact]
        public void Customer_scope_follows_the_roles()
        {
            // The admin gets all three customers, sorted because the order isn't asserted. Person
            // 2 keeps only 100: 101 is HT but lies in 广州 (440100), and 102 is in 上海 but belongs to
            // PPE (33). Person 3 has no role and gets nothing.
            Assert.Equal(new List<decimal> { 100, 101, 102 }, DataControlMethod.GetCustomerIdList(1).OrderBy(i => i));
            Assert.Equal(new List<decimal> { 100 }, DataControlMethod.GetCustomerIdList(2));
            Assert.Empty(DataControlMethod.GetCustomerIdList(3));
        }

        [Fact]
        public void Customer_ids_of_a_division_are_narrowed_to_the_area_roles()
        {
            // These customers carry BusinessDivision 41, the 事业部 type named HT, rather than the
            // role id 32. The expected list holds only 103, so 104 in 广州 is dropped by person 2's
            // 上海市 area role.
            Db.Execute(Db.Sfa, "INSERT INTO CUS_Customer (Id, CusCode, BusinessDivision, City) VALUES (103, 'C103', 41, 310100), (104, 'C104', 41, 440100)");

            Assert.Equal(new List<decimal> { 103 }, DataControlMethod.GetCustomerId(2));
        }

        [Fact]
        public void Contacts_follow_their_customers()
        {
            // Person 2's only customer in scope is 100, which owns contacts 200 and 202. Contact
            // 201 belongs to 101, which the area role leaves out. Both methods are expected to
            // give the same set.
            Assert.Equal(new List<decimal> { 200, 202 }, DataControlMethod.GetContactsIdList(2).OrderBy(i => i));
            Assert.Equal(new List<decimal> { 200, 202 }, DataControlMethod.GetContactsId(2).OrderBy(i => i));
            Assert.Empty(DataControlMethod.GetContactsIdList(3));
        }

        [Fact]
        public void Admin_and_business_unit_scopes()
        {
            Assert.True(DataControlMethod.GetIsAdmin(1));
            Assert.False(DataControlMethod.GetIsAdmin(2));
            // Person 2's HT role maps to 41, the BA_SysEnType row named HT under 事业部.
            Assert.Equal(new List<decimal> { 41 }, DataControlMethod.GetBUId(2));
            Assert.Empty(DataControlMethod.GetBUId(3));
            // For the admin, the business-unit list is the two 销售业务 role ids 32 and 33, and the
            // area list is the two 销售地区 role ids 34 and 35.
            Assert.Equal(new List<decimal> { 32, 33 }, DataControlMethod.GetBUIdList(1).OrderBy(i => i));
            Assert.Equal(new List<decimal> { 34, 35 }, DataControlMethod.GetAreaIdList(1).OrderBy(i => i));
        }
    }

    public class LoadingTests
    {
        [Fact]
        public void A_list_is_read_once_and_then_served_from_the_cache()
        {
            // The test clears the cached list before the first read, so that read reflects only
            // the one seeded row. The row added afterwards must not show up: the second read has
            // to return the same list object, still holding only 甲.
            Db.Truncate(Db.Sfa, "OR_Person");
            Db.Execute(Db.Sfa, "INSERT INTO OR_Person (Id, PsnNum, Name) VALUES (1, 'A001', '甲')");
            Loading.or_person = null;

            List<OR_Person> first = Loading.or_person;
            Db.Execute(Db.Sfa, "INSERT INTO OR_Person (Id, PsnNum, Name) VALUES (2, 'B002', '乙')");

            Assert.Same(first, Loading.or_person);
            Assert.Equal("甲", Assert.Single(Loading.or_person).Name);
        }
    }
}
