using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:房租标准表 
    /// Default:
    /// Creation Time: 2020-07-08 18:25:44 
    /// </summary>
    public class DM_RoomRent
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
        /// Desc:房间类型Id
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdRoomType { get; set; }

        /// <summary>
        /// Desc:年月(示例：2020-01)
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string YearMonth { get; set; }

        /// <summary>
        /// Desc:租赁单价(月租)
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal Rent { get; set; }

        /// <summary>
        /// Desc:租赁单价(日租)
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal DayRent { get; set; }

        /// <summary>
        /// Desc:园区
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdPark { get; set; }
    }
}
