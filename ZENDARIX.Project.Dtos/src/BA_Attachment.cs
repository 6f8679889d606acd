/*
 * Stores an uploaded file tied to a document by CodeBusinessType and SourceId. It keeps the name,
 * size, type and hash, along with the raw bytes in FileSource and a FilePath string. FileHash is a
 * nullable Guid: an MD5 digest is 16 bytes, the same size as a Guid, so it fits without conversion
 * to text.
 */
using System;

namespace ZENDARIX.Project.Dtos
{
    public class BA_Attachment
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SqlSugar.SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public decimal Id { get; set; }

        /// <summary>
        /// 业务类型代码 - 该记录关联到的单据类型
        /// </summary>
        public string CodeBusinessType { get; set; }

        /// <summary>
        /// 源ID - 该附件关联到的单据上的主键ID。可以打开附件的上传日志查看隔离前的源ID
        /// </summary>
        public string SourceId { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public decimal? FileSize { get; set; }

        /// <summary>
        /// 二进制数据
        /// </summary>
        public byte[] FileSource { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// 文件MD5哈希值
        /// </summary>
        public Guid? FileHash { get; set; }
        /// <summary>
        /// Nullable text, so a row can exist with no path set.
        /// </summary>
        public string FilePath { get; set; }
    }
}
