using System;

namespace ZENDARIX.Project.Dtos
{
    /// <summary> 
    /// Desc:文件上传记录表 
    /// Default:
    /// Creation Time: 2020-07-02 18:52:14 
    /// </summary>
    public class EF_FileUploadRecords
    {
        /// <summary>
        /// Desc:主键
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// Desc:是否有效
        /// Default:
        /// Nullable:False
        /// </summary>           
        public bool PS { get; set; }

        /// <summary>
        /// Desc:文件名称
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string FileName { get; set; }

        /// <summary>
        /// Desc:上传加密文件路径
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string EncryptFilesUrl { get; set; }

        /// <summary>
        /// Desc:下载解密文件路径
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string DecryptFilesUrl { get; set; }

        /// <summary>
        /// Desc:预览链接
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string PreviewLink { get; set; }

        /// <summary>
        /// Desc:创建时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Desc:创建人
        /// Default:
        /// Nullable:False
        /// </summary>           
        public string Creater { get; set; }

        /// <summary>
        /// Desc:创建人ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        public decimal IdCreater { get; set; }
    }
}
