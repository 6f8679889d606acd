using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:DM_WaterRates
    /// Default:
    /// Creation Time:2021-02-04 14:00:12 
    /// </summary>
    public class DM_WaterRates
    {
        /// <summary>
        /// Desc:主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:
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
        /// Desc:水费费率
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal Rates { get; set; }

        /// <summary>
        /// Desc:园区
        /// Default:
        /// Nullable:True
        /// </summary>           
        public decimal? IdPark { get; set; }
    }
}
