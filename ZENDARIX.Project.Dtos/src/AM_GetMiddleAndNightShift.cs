/*
 * Stores, for a person and month, the middle-shift and night-shift data as two separate strings.
 * The person's name is kept on the same row as the Idperson key, and Id is database-generated.
 */
namespace ZENDARIX.Project.Dtos
{
   public class AM_GetMiddleAndNightShift
    {
        /// <summary>
            /// 主键
            /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 人员ID
        /// </summary>
        public decimal Idperson { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public string Month { get; set; }
        /// <summary>
        /// 中班数据
        /// </summary>
        public string MiddleShift { get; set; }
        /// <summary>
        /// 晚班数据
        /// </summary>
        public string NightShift { get; set; }
    }
}
