/*
 * Maps a stop on a scheduled run, linked by IdClass, with its name and arrival time. The arrival
 * time is plain text rather than a time type, so no format is enforced here.
 */
namespace ZENDARIX.Project.Dtos
{
    public class BM_Station
    {
        /// <summary>
        /// 主键
        /// </summary>

        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// 班次Id
        /// </summary>
        public int IdClass { get; set; }
        /// <summary>
        /// 站点名称
        /// </summary>
        public string StationName { get; set; }
        /// <summary>
        /// 到达时间
        /// </summary>
        public string ArrivalTime { get; set; }


    }
}
