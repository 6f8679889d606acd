/*
 * Maps one floor that belongs to a building through IdBuilding, holding only a name and the PS
 * status flag besides its generated Id.
 */
namespace ZENDARIX.Project.Dtos
{
    public class DM_Floor
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsIdentity = true, IsPrimaryKey = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 数据状态
        /// </summary>
        public bool PS { get; set; }

        /// <summary>
        /// 楼层名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 楼栋ID
        /// </summary>
        public decimal IdBuilding { get; set; }
    }
}
