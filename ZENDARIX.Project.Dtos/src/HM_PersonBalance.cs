using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:HM_PersonBalance
    /// Default:
    /// Creation Time: 2020-08-14 14:48:36 
    /// </summary>
    public class HM_PersonBalance
    {
        /// <summary>
        /// Desc:主键
        /// Default:void ((0))
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:人员Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdPerson { get; set; }

        /// <summary>
        /// Desc:假期类型Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdHolidayType { get; set; }

        /// <summary>
        /// Desc:剩余天数/小时（根据假期类型的假期单位类型存储）
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal Balance { get; set; }
    }
}
