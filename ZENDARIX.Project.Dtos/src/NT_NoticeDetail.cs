using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:NT_NoticeDetail 
    /// Default:
    /// Creation Time: 2020-07-01 17:23:50 
    /// </summary>
    public class NT_NoticeDetail
    {
        /// <summary>
        /// Desc:通知公告本地ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:通知公告分类
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string IdNoticeClass { get; set; }

        /// <summary>
        /// Desc:钉钉通知公告ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string IdDingtalk { get; set; }

        /// <summary>
        /// Desc:作者
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Author { get; set; }

        /// <summary>
        /// Desc:通知公告标题
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Title { get; set; }

        /// <summary>
        /// Desc:通知公告内容
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Content { get; set; }

        /// <summary>
        /// Desc:公告私密级别 0普通 1私密
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long PrivateLevel { get; set; }

        /// <summary>
        /// Desc:钉钉创建通知公告时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime NoticeCreateTime { get; set; }

        /// <summary>
        /// Desc:钉钉最后修改通知公告时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        public DateTime? NoticeModifyTime { get; set; }

        /// <summary>
        /// Desc:钉钉已读人数
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long ReadCount { get; set; }

        /// <summary>
        /// Desc:钉钉未读人数
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long UnreadCount { get; set; }

        /// <summary>
        /// Desc:通知公告封面图片
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string CoverImgUrl { get; set; }
    }
}
