using SqlSugar;
using ZENDARIX.Project.Utils;

namespace ZENDARIX.Project.Data
{
    /// <summary>
    /// 数据库连接：每次取值都是一个新的 SqlSugarClient
    /// </summary>
    public class SqlSugarContext
    {
        /// <summary>
        /// SFA 数据库
        /// </summary>
        public SqlSugarClient DbContext => new SqlSugarClient(new ConnectionConfig
        {
            ConnectionString = AppSettings.Get("ConnectionStrings.DbContext"),
            DbType = DbType.MySql,
        });

        /// <summary>
        /// 产品云数据库
        /// </summary>
        public SqlSugarClient ProCloudDbContext => new SqlSugarClient(new ConnectionConfig
        {
            ConnectionString = AppSettings.Get("ConnectionStrings.ProCloudDbContext"),
            DbType = DbType.MySql,
        });
    }
}
