/*
 * Pairs an applicant's person number with an approver's person number, and gives each pair a
 * database-generated Id.
 */
using SqlSugar;

namespace ZENDARIX.Project.Dtos
{
    public class AM_ApproverSetting
    {

        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        public string ApplicantPsnNum { get; set; }
        public string ApproverPsnNum { get; set; }
    }
}
