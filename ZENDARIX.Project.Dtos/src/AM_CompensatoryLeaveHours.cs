/*
 * Records an old and a new QuotaNumPerHour for a person number, so each change is kept as a
 * before-and-after pair.
 */
using SqlSugar;

namespace ZENDARIX.Project.Dtos
{
   public class AM_CompensatoryLeaveHours
    {


        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        public string PsnNum { get; set; }
        public decimal OldQuotaNumPerHour { get; set; }
        public decimal NewQuotaNumPerHour { get; set; }


    }
}
