using System;

namespace ZENDARIX.Project.Dtos
{
    //回调事件类型表
    public class DC_CallbackEventType
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true)]
        public string Code { get; set; }
        /// <summary>
        /// 数据有效性
        /// </summary>
        public bool PS { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public  string Type { get; set; } 
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
    }
}
