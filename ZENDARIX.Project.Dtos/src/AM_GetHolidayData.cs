/*
 * Stores, for a person and month, the leave that person should take as a single string in
 * GetLeaveData. Id is database-generated, and Month is kept as text.
 */
namespace ZENDARIX.Project.Dtos
{
   public class AM_GetHolidayData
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
        /// 应请假数据
        /// </summary>
        public string  GetLeaveData { get; set; }
        /// <summary>
        /// 月份
        /// </summary>
        public string Month { get; set; }
    }
}
