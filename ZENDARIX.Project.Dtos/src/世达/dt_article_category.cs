/*
 * Category tree node with a title, a string listing its parent ids (class_list) and its depth
 * (class_layer).
 */
using SqlSugar;

namespace ZENDARIX.Project.Dtos.世达
{
    public class dt_article_category
    {
        /// <summary>
        /// Identity key. dt_channel_article_goods.category_id points here.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal id { get; set; }
       /// <summary>
       /// 标题
       /// </summary>
        public string title { get; set; }
       /// <summary>
       /// 父级存储ID
       /// </summary>
        public string class_list { get; set; }
       /// <summary>
       /// 层级
       /// </summary>
        public decimal class_layer { get; set; }
    }
}
