/*
 * Product article row: goods number, title, sell price, summary, body content and a publish status
 * (0 unpublished, 1 published). Each row is linked to a category.
 */
using SqlSugar;

namespace ZENDARIX.Project.Dtos.世达
{
    public class dt_channel_article_goods
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal id { get; set; }
        /// <summary>
        /// Holds a dt_article_category.id. It is non-nullable, so an unassigned row carries 0.
        /// </summary>
        public decimal category_id { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string goods_no { get; set; }
       /// <summary>
       /// 标题
       /// </summary>
        public string title { get; set; }
       /// <summary>
       /// 价格
       /// </summary>
        public decimal sell_price { get; set; }
       /// <summary>
       /// 简述
       /// </summary>
        public string zhaiyao { get; set; }
       /// <summary>
       /// 正文
       /// </summary>
        public string content { get; set; }
       /// <summary>
       /// 状态  0 未发布 1 已发布
       /// </summary>
        public decimal status { get; set; }
    }
}
