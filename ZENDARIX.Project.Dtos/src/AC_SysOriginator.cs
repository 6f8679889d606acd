/*
 * Maps a row that records who launched an operation. The actual applicant is always set, while the
 * originator may be null. Id is database-generated, and the meaning of each OperationType value is
 * not defined here.
 */
namespace ZENDARIX.Project.Dtos
{
    public class AC_SysOriginator
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 发起类型
        /// </summary>
        public byte OperationType { get; set; }
        /// <summary>
        /// 实际申请人ID
        /// </summary>
        public decimal ActualApplicant { get; set; }
        /// <summary>
        /// 发起人
        /// </summary>
        public decimal? Originator { get; set; }
    }
}
