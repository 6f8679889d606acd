/*
 * Flags, for a person and YearMonth, whether the month was rejected. The bool defaults to false,
 * so a new row reads as not rejected until it is set.
 */
namespace ZENDARIX.Project.Dtos
{
   public class AM_RejectionRecords
    {


        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 员工Id
        /// </summary>
        public decimal IdPerson { get; set; }
        /// <summary>
        /// 年月
        /// </summary>
        public string YearMonth { get; set; }
        /// <summary>
        /// 是否驳回
        /// </summary>
        public bool IsRejected { get; set; }
    }
}
