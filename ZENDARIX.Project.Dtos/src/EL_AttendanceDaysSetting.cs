using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:EL_AttendanceDaysSetting
    /// Default:
    /// Creation Time: 2021-02-04 16:27:22 
    /// </summary>
    public class EL_AttendanceDaysSetting
    {
        /// <summary>
        /// Desc:主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:创建时间
        /// Default:getdate()
        /// Nullable:False
        /// </summary>           
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Desc:创建人
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Creater { get; set; }

        /// <summary>
        /// Desc:创建人id
        /// Default:('-1')
        /// Nullable:False
        /// </summary>           
        public decimal? IdCreater { get; set; }

        /// <summary>
        /// Desc:修改时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? ModifyTime { get; set; }

        /// <summary>
        /// Desc:修改人
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Modifier { get; set; }

        /// <summary>
        /// Desc:修改人id
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdModifier { get; set; }

        /// <summary>
        /// Desc:删除时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? DeleteTime { get; set; }

        /// <summary>
        /// Desc:删除人
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Deleter { get; set; }

        /// <summary>
        /// Desc:删除人id
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdDeleter { get; set; }

        /// <summary>
        /// Desc:是否有效
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:专家类型Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal ExpertsType { get; set; }

        /// <summary>
        /// Desc:月份
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Month { get; set; }

        /// <summary>
        /// Desc:最低出勤天数
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal MinAttendanceDays { get; set; }
    }
}
