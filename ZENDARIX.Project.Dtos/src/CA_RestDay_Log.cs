using System;

namespace ZENDARIX.Project.Dtos
{
    //休息日修改记录表
    public class CA_RestDay_Log
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }
        /// <summary>
        /// 操作员Id
        /// </summary>
        public decimal? IdPerson { get; set; }
        /// <summary>
        /// 休息日
        /// </summary>
        public decimal? IdRestDay { get; set; }
        /// <summary>
        /// 数据有效性
        /// </summary>
        public bool PS { get; set; }
        /// <summary>
        /// 修改说明
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperationTime { get; set; }
        /// <summary>
        /// 操作客户端
        /// </summary>
        public string OperationClient { get; set; }
    }
}
