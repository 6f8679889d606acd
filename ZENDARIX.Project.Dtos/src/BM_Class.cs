/*
 * Maps a scheduled run that belongs to a line through IdLine, holding only a name and notes
 * besides its generated int Id.
 */
using System.Collections.Generic;

namespace ZENDARIX.Project.Dtos
{
    public class BM_Class
    {

        /// <summary>
        /// 主键
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// 线路Id
        /// </summary>
        public int IdLine { get; set; }
        /// <summary>
        /// 班次名称
        /// </summary>
        public string ClassName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Notes { get; set; }
        /// <summary>
        /// SqlSugar skips this property, so the run's stations are null after a query until
        /// BM_Station rows are loaded into it.
        /// </summary>
        [SqlSugar.SugarColumn(IsIgnore = true)]
        public List<BM_Station> Stationlist { get; set; }

    }
}
