using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:DM_TempCheckRecords
    /// Default:
    /// Creation Time: 2020-07-08 18:26:41 
    /// </summary>
    public class DM_TempCheckRecords
    {
        /// <summary>
        /// Desc:主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:是否有效
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:姓名
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Name { get; set; }

        /// <summary>
        /// Desc:性别(0-女;1-男)
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte? Sex { get; set; }

        /// <summary>
        /// Desc:生日
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Desc:手机号
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string Mobile { get; set; }

        /// <summary>
        /// Desc:紧急联系人
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string EmergencyContact { get; set; }

        /// <summary>
        /// Desc:紧急联系手机号
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string EmergencyMobile { get; set; }

        /// <summary>
        /// Desc:证件描述
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string IdentityDesc { get; set; }

        /// <summary>
        /// Desc:租赁房间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdRoom { get; set; }

        /// <summary>
        /// Desc:入住时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime CheckDate { get; set; }

        /// <summary>
        /// Desc:是否已办入住
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool IsEntry { get; set; }

        /// <summary>
        /// Desc:操作人
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdOperater { get; set; }

        /// <summary>
        /// Desc:操作人姓名
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string OperaterName { get; set; }

        /// <summary>
        /// Desc:操作时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime OperaterTime { get; set; }
    }
}
