/*
 * Person-related rows that SqlSugar maps to tables: an employee extension keyed by a database
 * identity, link rows between persons and department codes and between users and roles, two
 * worksheet row shapes, and a person-to-agent pairing. None of the types has methods or shared
 * state. They are tied together only by the id values they carry, chiefly IdPerson, which
 * OR_PersonExtension, REF_Person_Department and WB_PersonAgent all hold. Sheet0 and Sheet6 mark
 * JobNumber with a bare SugarColumn and declare no primary key, so the job number is the only
 * field that identifies a worker in those rows.
 */
using System;
using SqlSugar;

namespace ZENDARIX.Project.Dtos
{
    /// <summary>
    /// B8_员工扩展
    /// </summary>
    public class OR_PersonExtension
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// # CRM_人员.Id
        /// </summary>
        public decimal IdPerson { get; set; }

        /// <summary>
        /// 领导的用户ID，上级
        /// </summary>
        public string ManagerUserid { get; set; }

        /// <summary>
        /// SAP代码，目前UF系统使用，用于传送BOM到UF
        /// </summary>
        public string SAPCode { get; set; }

        /// <summary>
        /// 办公区域
        /// </summary>
        public string OfficeSpace { get; set; }

        /// <summary>
        /// 职级
        /// </summary>
        public string PostLevel { get; set; }

        /// <summary>
        /// 费用中心
        /// </summary>
        public string CostCenter { get; set; }

        /// <summary>
        /// 销售区域
        /// </summary>
        public string SalesArea { get; set; }
    }

    /// <summary>
    /// 人员部门可看链接
    /// </summary>
    public class REF_Person_Department
    {
        /// <summary>
        /// Holds the same kind of person id as OR_PersonExtension.IdPerson.
        /// </summary>
        public decimal IdPerson { get; set; }
        /// <summary>
        /// The department is referenced by its string code here, not by a decimal id like the
        /// person.
        /// </summary>
        public string CodeDepartment { get; set; }
        /// <summary>
        /// Non-nullable, so a new instance starts as false until it is set.
        /// </summary>
        public bool IsDefine { get; set; }
    }



    /// <summary>
    /// Pairs a user id with a role id. No key is marked, so the pair of ids is all that identifies
    /// a row.
    /// </summary>
    public class REF_User_Roles
    {
        /// <summary>
        /// Both ids are non-nullable decimals and default to 0 on a new instance.
        /// </summary>
        public decimal IdSysUsers { get; set; }
        public decimal IdSysRoles { get; set; }
    }

    /// <summary>
    /// 车间工人名单
    /// </summary>
    public class Sheet0
    {
        /// <summary>
        /// 工号
        /// </summary>
        [SugarColumn]
        public string JobNumber { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 人房间号
        /// </summary>
        public string Room { get; set; }
        /// <summary>
        /// 楼层
        /// </summary>
        public string Floor { get; set; }
        /// <summary>
        /// 楼号
        /// </summary>
        public string Building { get; set; }
        /// <summary>
        /// 园号
        /// </summary>
        public string Park { get; set; }
        /// <summary>
        /// 入职时间
        /// </summary>
        public DateTime CheckDate { get; set; }
        /// <summary>
        /// Decimal ids for the same park, building, floor and room levels that the text fields
        /// above name. They are non-nullable, so a row whose ids were never filled in carries 0,
        /// not null.
        /// </summary>
        public decimal IdPark { get; set; }
        public decimal IdBuilding { get; set; }
        public decimal IdFloor { get; set; }
        public decimal IdRoom { get; set; }
    }

    /// <summary>
    /// 表6
    /// </summary>
    public class Sheet6
    {
        /// <summary>
        /// 工号
        /// </summary>
        [SugarColumn]
        public string JobNumber { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 工作日
        /// </summary>
        public decimal WeekdayAdd { get; set; }
        /// <summary>
        /// 休息日
        /// </summary>
        public decimal RestdayAdd { get; set; }
        /// <summary>
        /// 法定节假日
        /// </summary>
        public decimal HolidayAdd { get; set; }
    }

    /// <summary>
    /// Pairs a person id with a string agent id. No key is marked.
    /// </summary>
    public class WB_PersonAgent
    {
        public decimal IdPerson { get; set; }
        /// <summary>
        /// Text, unlike the decimal person id it is paired with.
        /// </summary>
        public string AgentId { get; set; }
    }
}
