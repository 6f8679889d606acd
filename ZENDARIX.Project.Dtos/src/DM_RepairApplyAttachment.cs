/*
 * Join table linking repair requests to attachments. Both ids are marked primary key, so each pair
 * appears at most once.
 */
namespace ZENDARIX.Project.Dtos
{
    public class DM_RepairApplyAttachment
    {
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public decimal IdRepairApply { get; set; }

        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public decimal IdAttachment { get; set; }
    }
}
