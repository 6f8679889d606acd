using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EP_OutApplyExternalPerson 
    /// Default:
    /// Creation Time: 2020-09-17 10:17:17 
    /// </summary>
    public class EP_OutApplyExternalPerson
    {
        /// <summary>
        /// Desc:主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:外出申请单
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdOutApply { get; set; }

        /// <summary>
        /// Desc:姓名
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Name { get; set; }

        /// <summary>
        /// Desc:手机号
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Mobile { get; set; }

        /// <summary>
        /// Desc:身份证
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string IDCardNo { get; set; }
    }
}
