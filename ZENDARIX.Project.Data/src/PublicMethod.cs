/*
 * Gathers static helpers: database lookups through SqlSugar for department trees, punch times,
 * room occupancy and compensatory-leave checks; Word, Excel and PowerPoint to PDF conversion by
 * automating Office; PDF page counting and watermarking; QR-code and MD5 helpers; an FTP upload
 * that first builds a three-level folder path; and DingTalk group-chat calls that send members in
 * pages of 20. No state is shared between methods: each database method opens and disposes its own
 * context, and each DingTalk chat call fetches its own token. UploadFileToFTP calls
 * CheckDirectoryExist, MakeDir and GetRequest in turn. CheckCompensatory counts the rows that
 * InsertReservedRecords writes.
 */
using DingTalk.Api;
using DingTalk.Api.Request;
using DingTalk.Api.Response;
using ZENDARIX.Dingtalk.Core;
using ZENDARIX.Dingtalk.Core.AccessToken;
using ZENDARIX.Project.Dtos;
using ZENDARIX.Project.Utils.Log;
using iTextSharp.text.pdf;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using Newtonsoft.Json;
using QRCoder;
using SqlSugar;
using Spire.Pdf;
using Spire.Pdf.Graphics;
using Spire.Pdf.Widget;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using X.PagedList;
using Excel = Microsoft.Office.Interop.Excel;
using Font = System.Drawing.Font;
using Word = Microsoft.Office.Interop.Word;

namespace ZENDARIX.Project.Data
{
    public class PublicMethod
    {
        /// <summary>
        /// Returns the codes of the bottom-level departments under codeDepartment by following
        /// CodeDepartment parent links downward recursively. A department that has children is not
        /// in the result itself; only departments with no children are. For example, suppose A has
        /// children B and C, and B has child D. Then GetCodeDepartmentList(A) gives [D, C]: B
        /// expands to [D], and C has no children, so it yields itself. A code with no children, or
        /// one that matches nothing, comes back as a one-item list holding that code.
        /// </summary>
        public static List<string> GetCodeDepartmentList(string codeDepartment)
        {
            SqlSugarContext sqlSugarContext = new SqlSugarContext();
            // Each level of recursion creates its own context. That context stays undisposed until
            // the calls for its children have returned.
            using (var db = sqlSugarContext.DbContext)
            {
                List<string> list = new List<string>();

                List<string> listall = new List<string>();

                // Children are the departments whose CodeDepartment equals the given code; only
                // their Code values are loaded.
                var departments = db.Queryable<OR_Department>().Where(w => w.CodeDepartment.Equals(codeDepartment)).Select(s => s.Code).ToList();
                if (departments == null || departments.Count == 0)
                {
                    // With no children this department is a leaf, so it alone is returned.
                    list.Add(codeDepartment);

                }
                else
                {
                    foreach (var departmentCode in departments)
                    {
                        var list1 = GetCodeDepartmentList(departmentCode);
                        listall = listall.Concat(list1).ToList();
                    }
                }
                // Exactly one of the two lists is non-empty here. The result is either the leaf
                // itself or the gathered leaves of all children, in query order.
                return list.Concat(listall).ToList();
            }
        }

        /// <summary>
        /// 转换  FileInfo类型 到 byte[] 类型
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <returns></returns>
        public static byte[] File2Bytes(FileInfo fileInfo)
        {
            // The buffer is sized from FileInfo.Length, so the whole file must fit in one array
            // and pass the Convert.ToInt32 below.
            byte[] dataArray = new byte[fileInfo.Length];
            FileStream filestream = fileInfo.OpenRead();
            // 读出来的不一定就是想要的个数  （读够 长度）
            filestream.Read(dataArray, 0, Convert.ToInt32(filestream.Length));
            filestream.Close();
            return dataArray;
        }

        /// <summary>
        /// 将 Stream 转成 byte[]
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] StreamToBytes(Stream stream)
        {
            // Reading Length requires a seekable stream. Bytes are read from the current position,
            // and the Seek afterwards rewinds to the start so the caller can read the same stream
            // again.
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);

            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);
            return bytes;
        }

        /// <summary>
        /// 获取PDF转PNG图片的页数
        /// </summary>
        /// <param name="pdfFile">pdf文件</param>
        /// <returns></returns>
        public static int GetPdfPageNum(string pdfFile)
        {
            // iTextSharp parses the PDF to get its page count. Close releases the file so it can
            // be moved or deleted afterwards.
            PdfReader pdfReader = new PdfReader(pdfFile);
            int pageNum = pdfReader.NumberOfPages;
            pdfReader.Close();
            return pageNum;
        }

        /// <summary>  
        /// 转换DOC为PDF  
        /// </summary>  
        /// <param name="sourcePath">源文件路径</param>  
        /// <param name="targetPath">目标文件路径</param>  
        /// <returns>操作是否成功</returns>  
        public static bool DOCConvertToPDF(string sourcePath, string targetPath)
        {
            // Opens the document in a new Word instance and exports it as PDF. The result is true
            // once Open and the export step finish without an exception; any exception is logged
            // under "OP" and yields false. The finally block closes the document if one was opened
            // and quits Word whether the run succeeded or failed.
            bool result = false;
            WdExportFormat exportFormat = WdExportFormat.wdExportFormatPDF;
            // Type.Missing fills every optional COM argument, so Word uses its own default for
            // each.
            object missing = System.Type.Missing;
            // Word is started before the try, so a failure to launch it throws to the caller
            // instead of returning false.
            Microsoft.Office.Interop.Word.ApplicationClass application = new Microsoft.Office.Interop.Word.ApplicationClass();
            Microsoft.Office.Interop.Word.Document document = null;
            try
            {
                object paramSourceDocPath = (object)sourcePath;
                string paramExportFilePath = targetPath;

                WdExportFormat paramExportFormat = exportFormat;
                bool paramOpenAfterExport = false;
                WdExportOptimizeFor paramExportOptimizeFor = WdExportOptimizeFor.wdExportOptimizeForPrint;
                // With the whole document as the range, the start and end page values of 0 are not
                // used.
                WdExportRange paramExportRange = WdExportRange.wdExportAllDocument;
                int paramStartPage = 0;
                int paramEndPage = 0;
                WdExportItem paramExportItem = WdExportItem.wdExportDocumentContent;
                bool paramIncludeDocProps = true;
                bool paramKeepIRM = true;
                // Bookmarks in the PDF are built from the document's Word bookmarks.
                // paramUseISO19005_1 set to false means the output is ordinary PDF rather than
                // PDF/A.
                WdExportCreateBookmarks paramCreateBookmarks = WdExportCreateBookmarks.wdExportCreateWordBookmarks;
                bool paramDocStructureTags = true;
                bool paramBitmapMissingFonts = true;
                bool paramUseISO19005_1 = false;

                document = application.Documents.Open(
                    ref paramSourceDocPath, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing);

                // The export runs only when Open returned a document. The result is set afterwards
                // as long as nothing threw.
                if (document != null)
                    document.ExportAsFixedFormat(paramExportFilePath,
                        paramExportFormat, paramOpenAfterExport,
                        paramExportOptimizeFor, paramExportRange, paramStartPage,
                        paramEndPage, paramExportItem, paramIncludeDocProps,
                        paramKeepIRM, paramCreateBookmarks, paramDocStructureTags,
                        paramBitmapMissingFonts, paramUseISO19005_1,
                        ref missing);

                result = true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, "OP");
                result = false;
            }
            finally
            {
                if (document != null)
                {
                    document.Close(ref missing, ref missing, ref missing);
                    document = null;
                }
                if (application != null)
                {
                    application.Quit(ref missing, ref missing, ref missing);
                    application = null;
                }

                // Two collect-and-wait passes let the runtime finalize the COM wrappers for the
                // Word objects, so the Office process can exit after Quit.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return result;
        }

        /// <summary>  
        /// 转换XLS为PDF  
        /// </summary>  
        /// <param name="sourcePath">源文件路径</param>  
        /// <param name="targetPath">目标文件路径</param>  
        /// <returns>操作是否成功</returns>  
        public static string XLSConvertToPDF(string sourcePath, string targetPath)
        {
            // Returns a string rather than a bool. It is "true" after an export, "false" when Open
            // gave no workbook, or "false," followed by the exception message when anything
            // throws. Callers therefore check the text instead of parsing a bool.
            string result = "false";

            Excel.XlFixedFormatType targetType = XlFixedFormatType.xlTypePDF;
            object missing = System.Type.Missing;

            Excel.ApplicationClass application = null;
            Excel.Workbook workBook = null;

            try
            {
                // Unlike the Word conversion, Excel is started inside the try, so a launch failure
                // is reported through the result string instead of being thrown.
                application = new Excel.ApplicationClass();
                object target = targetPath;
                object type = targetType;
                workBook = application.Workbooks.Open(sourcePath, missing, missing,
                        missing, missing, missing, missing, missing, missing, missing,
                        missing, missing, missing, missing, missing);

                if (workBook != null)
                {
                    // Exports in standard quality, including document properties (true) and
                    // honouring defined print areas (IgnorePrintAreas false). The remaining
                    // optional arguments take Excel's defaults.
                    workBook.ExportAsFixedFormat(targetType, targetPath,
                        XlFixedFormatQuality.xlQualityStandard, true, false,
                        missing, missing, missing, missing);

                    result = "true";
                }
                else result = "false";
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, "OP");
                result = "false," + ex.Message;
            }
            finally
            {
                if (workBook != null)
                {
                    // SaveChanges false closes the source workbook without writing anything back
                    // to it.
                    workBook.Close(false, missing, missing);
                    workBook = null;
                }
                if (application != null)
                {
                    application.Quit();
                    application = null;
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return result;
        }

        /// <summary>  
        /// 转换PPT为PDF  
        /// </summary>  
        /// <param name="sourcePath">源文件路径</param>  
        /// <param name="targetPath">目标文件路径</param>  
        /// <returns>操作是否成功</returns>  
        public static bool PPTConvertToPDF(string sourcePath, string targetPath)
        {
            // Follows the same open, convert and clean-up pattern as the Word conversion, but
            // PowerPoint writes the PDF through SaveAs. Returns true when Open and SaveAs finish
            // without throwing; otherwise it logs the error under "OP" and returns false.
            bool result = false;
            PpSaveAsFileType targetFileType = PpSaveAsFileType.ppSaveAsPDF;
            object missing = System.Type.Missing;

            Microsoft.Office.Interop.PowerPoint.ApplicationClass application = null;
            Microsoft.Office.Interop.PowerPoint.Presentation persetation = null;

            try
            {
                application = new Microsoft.Office.Interop.PowerPoint.ApplicationClass();
                // Opens the presentation read-only (msoTrue), not as an untitled copy, and without
                // a window.
                persetation = application.Presentations.Open(sourcePath, Microsoft.Office.Core.MsoTriState.msoTrue,
                    Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
                // The third argument asks PowerPoint to embed TrueType fonts in the saved file.
                persetation.SaveAs(targetPath, targetFileType, Microsoft.Office.Core.MsoTriState.msoTrue);

                result = true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, "OP");
                result = false;
            }
            finally
            {
                if (persetation != null)
                {
                    persetation.Close();
                    persetation = null;
                }
                if (application != null)
                {
                    application.Quit();
                    application = null;
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return result;

        }

        /// <summary>
        /// 插入水印
        /// </summary>
        /// 
        public static void ProcessPdfDemo(string sourcePath, string targetPath, string content)
        {
            //加载pdf文件  
            Spire.Pdf.PdfDocument pdfDocumet = new Spire.Pdf.PdfDocument();
            // Loads sourcePath with Spire.Pdf, tiles content as a diagonal watermark over every
            // page and saves the result to targetPath.
            pdfDocumet.LoadFromFile(sourcePath);

            // 创建中间层
            PdfPageBase middlePageBase = pdfDocumet.Pages.Add();
            // The page added above is removed at once, so together these two lines leave the
            // document's page count unchanged.
            pdfDocumet.Pages.Remove(middlePageBase);

            //定义字体  
            PdfTrueTypeFont font = new PdfTrueTypeFont(new Font("宋体", 20f), true);
            string waterMarkText = content;   //水印文本  

            // The text is measured once with the 20-point font, because every page draws the same
            // string.
            SizeF waterMarkSize = font.MeasureString(waterMarkText);
            // 计算中间层偏移量
            float middleX = (float)(waterMarkSize.Width * Math.Sqrt(2.0) / 4);
            // middleX and middleY are half the text width and half the text height, each projected
            // onto a 45° axis (w/2 × √2/2 = w√2/4). For text 200 wide and 20 high they come to
            // about 70.71 and 7.07.
            float middleY = (float)(waterMarkSize.Height * Math.Sqrt(2.0) / 4);

            //水印  
            foreach (PdfPageBase pdfPage in pdfDocumet.Pages)
            {
                // Each tile is a quarter of the page in each direction. The tiling brush repeats
                // the tile over the page rectangle, so each page gets a 4×4 grid of copies of the
                // text.
                PdfTilingBrush brush = new PdfTilingBrush(new SizeF(pdfPage.Canvas.Size.Width / 4, pdfPage.Canvas.Size.Height / 4));
                float transparence = 0.8f;
                // Transparency is set on the tile's graphics before drawing, so it applies to the
                // grey text drawn into it.
                brush.Graphics.SetTransparency(transparence);

                // Rotating by -45° maps the text's centre (w/2, h/2) to (middleX + middleY,
                // middleY − middleX) from the origin, so this translation places that centre
                // exactly at the tile centre. For a 150 × 200 tile and the 200 × 20 text above,
                // the origin moves to about (-2.78, 163.64).
                brush.Graphics.TranslateTransform(brush.Size.Width / 2 - middleX - middleY, brush.Size.Height / 2 + middleX - middleY);
                brush.Graphics.RotateTransform(-45);
                brush.Graphics.DrawString(waterMarkText, font, PdfBrushes.DarkGray, 0, 0);
                // Filling the whole canvas rectangle with the brush stamps the tiles over the
                // existing page content.
                pdfPage.Canvas.DrawRectangle(brush, new RectangleF(new PointF(0, 0), pdfPage.Canvas.Size));
            }

            //保存  
            pdfDocumet.SaveToFile(targetPath);
            pdfDocumet.Close();
        }

        /// <summary>
        /// Encodes Id as a QR code with error-correction level Q and returns it as bitmap file
        /// bytes. pixel is the size in pixels of each module, so doubling it doubles the image's
        /// width and height.
        /// </summary>
        public static byte[] GetQRCode(string Id, int pixel)
        {
            QRCodeGenerator generator = new QRCodeGenerator();
            QRCodeData data = generator.CreateQrCode(Id, QRCodeGenerator.ECCLevel.Q);
            BitmapByteQRCode qRCode = new BitmapByteQRCode(data);
            var bitmap = qRCode.GetGraphic(pixel);
            return bitmap;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of inputValue and returns the 16-byte digest as 32 uppercase hex
        /// characters. BitConverter yields pairs such as "AB-CD-...", and removing the dashes joins
        /// them. A null input throws from GetBytes.
        /// </summary>
        public static string EncryptByMd5(string inputValue)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] encryptByte = md5.ComputeHash(Encoding.UTF8.GetBytes(inputValue));
                string encryptStr = BitConverter.ToString(encryptByte);
                encryptStr = encryptStr.Replace("-", "");
                return encryptStr;
            }
        }

        /// <summary>
        /// 上传文件至FTP指定路径，如果文件路径不存在，则创建文件夹
        /// </summary>
        /// <param name="filePath">本地文件路径</param>
        /// <param name="hostname">FTP服务器IP地址端口，格式：ftp://***:21/</param>
        /// <param name="username">FTP登录账户</param>
        /// <param name="password">FTP登录密码</param>
        /// <param name="directoryPathSrc">上传到FTP的子文件路径</param>
        /// <param name="firstDirectory">一级子目录</param>
        /// <param name="secondDirectory">二级子目录</param>
        /// <param name="thirdDirectory">三级子目录</param>
        /// <returns></returns>
        public static bool UploadFileToFTP(FileInfo fileinfo, string hostname, string username, string password, string directoryPathSrc
            , string firstDirectory, string secondDirectory, string thirdDirectory)
        {
            // Makes sure the folder chain hostname + firstDirectory + secondDirectory +
            // thirdDirectory exists, then stores the file at hostname + directoryPathSrc + "/" +
            // file name. Names are joined with no separator added, so any slashes must be part of
            // the arguments. directoryPathSrc alone decides where the file lands; the three folder
            // names only decide which folders get created.
            string fileNameSrc = "";//上传的文件名
            fileNameSrc = fileinfo.Name;
            string uri = hostname + directoryPathSrc + "/" + fileNameSrc;//处理为FTP格式
            // The check descends one level at a time and creates every level from the first
            // missing one down. The MakeDir results are not inspected, and the upload goes ahead
            // whatever they return.
            bool directoryExist = CheckDirectoryExist(hostname, firstDirectory, username, password);//判断一级文件夹是否存在
            if (!directoryExist)
            {
                // A missing first level means the deeper levels cannot exist either, so all three
                // are created in order, parent first.
                bool isFirstDirectory = MakeDir(hostname, firstDirectory, username, password);//创建一级文件夹
                bool isSecondDirectory = MakeDir(hostname + firstDirectory, secondDirectory, username, password);//创建二级目录
                bool isthirdDirectory = MakeDir(hostname + firstDirectory + secondDirectory, thirdDirectory, username, password);//创建三级目录
            }
            else
            {
                bool secondDirectoryExist = CheckDirectoryExist(hostname + firstDirectory, secondDirectory, username, password);//判断二级目录是否存在
                if (!secondDirectoryExist)
                {
                    bool isSecondDirectoryst = MakeDir(hostname + firstDirectory, secondDirectory, username, password);//创建二级文件夹
                    bool isthirdDirectory = MakeDir(hostname + firstDirectory + secondDirectory, thirdDirectory, username, password);//创建三级目录
                }
                else
                {
                    // This is reached only when the first two levels exist, so only the third can
                    // need creating.
                    bool thirdDirectoryExist = CheckDirectoryExist(hostname + firstDirectory + secondDirectory, thirdDirectory, username, password);//判断三级目录是否存在
                    if (!thirdDirectoryExist)
                    {
                        bool ismthirdDirectoryst = MakeDir(hostname + firstDirectory + secondDirectory, thirdDirectory, username, password);//创建三级目录
                    }
                    else
                    { }
                }
            }
            LogHelper.WriteLog("ftp服务器创建文件夹成功！开始上传文件-----------------1", "OP");

            FtpWebRequest ftpRequest = null;
            ftpRequest = GetRequest(uri, username, password);
            // STOR uploads the file and binary mode keeps its bytes unchanged. In passive mode the
            // client opens the data connection. ContentLength announces the full file size.
            ftpRequest.Method = "STOR";
            ftpRequest.UseBinary = true;
            ftpRequest.UsePassive = true;
            ftpRequest.ContentLength = fileinfo.Length;

            //缓冲大小设置为2KB
            const int BufferSize = 2048;
            byte[] content = new byte[BufferSize];
            int dataRead;
            LogHelper.WriteLog("ftp服务器创建文件夹成功！开始上传文件-----------------2", "OP");
            using (FileStream fs = fileinfo.OpenRead())
            {
                try
                {
                    using (Stream rs = ftpRequest.GetRequestStream())//把文件写入流中去
                    {
                        do
                        {
                            // Copies 2 KB at a time and stops at the first read shorter than the
                            // buffer. For a 5000-byte file the reads return 2048, 2048 and 904.
                            // For exactly 4096 bytes, a final read of 0 writes nothing and ends
                            // the loop.
                            dataRead = fs.Read(content, 0, BufferSize);
                            rs.Write(content, 0, dataRead);
                        } while (!(dataRead < BufferSize));
                        rs.Close();
                    }
                    // Reaching here means the data was written and the stream closed without
                    // error; the server's reply to STOR is never read.
                    return true;
                }
                catch (Exception ex)
                {
                    ftpRequest = null;

                    // On any failure, a fresh request sends DELE for the same path to remove a
                    // partly stored file. An error from that delete is swallowed, and the method
                    // returns false either way.
                    ftpRequest = GetRequest(uri, username, password);//失败时删除文件----
                    ftpRequest.Method = "DELE";
                    try
                    {
                        ftpRequest.GetResponse().Close();
                    }
                    catch (Exception)
                    {
                        //删除失败时仍返回false
                    }
                    return false;
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// 获取FTP请求
        /// </summary>
        /// <param name="URI">FTP地址</param>
        /// <param name="username">FTP用户名</param>
        /// <param name="password">FTP密码</param>
        /// <returns>FTP请求</returns>
        private static FtpWebRequest GetRequest(string URI, string username, string password)
        {
            // Each call builds a new request. KeepAlive false closes its control connection once
            // the response is done.
            FtpWebRequest result = (FtpWebRequest)WebRequest.Create(URI);
            result.Credentials = new NetworkCredential(username, password);
            result.KeepAlive = false;
            return result;
        }

        /// <summary>
        /// 判断FTP服务器指定文件夹是否存在
        /// </summary>
        /// <param name="ftpPath">FTP地址</param>
        /// <param name="dirName">FTP目录</param>
        /// <param name="ftpUserID">FTP用户名</param>
        /// <param name="ftpPassword">FTP密码</param>
        /// <returns>是否存在</returns>
        public static bool CheckDirectoryExist(string ftpPath, string dirName, string ftpUserID, string ftpPassword)
        {
            // Lists the path with NLST and treats any exception (missing folder, rejected login or
            // network error) as "does not exist". A successful response is closed without reading
            // the listing.
            bool flag = true;
            try
            {
                FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(ftpPath + dirName);
                ftpWebRequest.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                ftpWebRequest.Method = "NLST";
                FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
                ftpWebResponse.Close();
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// FTP创建文件夹
        /// </summary>
        /// <param name="ftpPath">FPT地址</param>
        /// <param name="dirName">FTP目录</param>
        /// <param name="ftpUserID">FTP用户名</param>
        /// <param name="ftpPassword">FTP密码</param>
        /// <returns></returns>
        public static bool MakeDir(string ftpPath, string dirName, string ftpUserID, string ftpPassword)
        {
            // Sends MKD for ftpPath + dirName with surrounding whitespace trimmed. Any failure
            // reported by the server or the network is logged under "OP" with the folder name and
            // returned as false.
            bool flag = true;//状态
            try
            {
                //创建文件夹
                string uri = (ftpPath + dirName).Trim();
                FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(uri);
                ftpWebRequest.Method = "MKD";
                ftpWebRequest.UseBinary = true;
                ftpWebRequest.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
                Stream responseStream = ftpWebResponse.GetResponseStream();
                responseStream.Close();
                ftpWebResponse.Close();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("新建文件夹【" + dirName + "】时，发生错误：" + ex.Message, "OP");
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 创建会话
        /// </summary>
        /// <param name="Name">会话名</param>
        /// <param name="OwnerUserId">创建者钉钉Id</param>
        /// <param name="UserIds">用户钉钉Id集合</param>
        /// <returns></returns>
        public static string CreateChat(string Name, string OwnerUserId, List<string> UserIds)
        {
            // Creates a DingTalk group chat and adds UserIds to it in pages of 20: the first page
            // goes with chat/create and each later page with chat/update. For 45 ids the pages are
            // 20, 20 and 5, giving one create and two updates. If the create fails, the loop stops
            // and an empty string is returned. Later update failures are only logged. The returned
            // ChatId comes from the create response.
            var PageNo = 1;
            var PageSize = 20;
            var HasNextPage = true;
            var flag = true;
            var ChatId = "";
            while (HasNextPage)
            {
                // ToPagedList takes page PageNo of size PageSize. An empty UserIds still yields
                // one empty page, so create runs once with no members and HasNextPage then ends
                // the loop.
                var userBatch = UserIds.ToPagedList(PageNo, PageSize);

                // flag stays true until the chat exists, so it selects create for the first page
                // and update afterwards.
                if (flag)
                {
                    LogHelper.WriteLog(Name + " | " + OwnerUserId + " | " + JsonConvert.SerializeObject(userBatch.ToList()), "第一次创建");
                    IDingTalkClient client = new DefaultDingTalkClient("https://oapi.dingtalk.com/chat/create");
                    OapiChatCreateRequest req = new OapiChatCreateRequest();
                    req.Name = Name;
                    req.Owner = OwnerUserId;
                    req.Useridlist = userBatch.ToList();
                    req.ShowHistoryType = 1;
                    req.Searchable = 0;
                    req.ValidationType = 0;
                    req.MentionAllAuthority = 0;
                    req.ChatBannedType = 0;
                    req.ManagementType = 1;
                    // A token is requested for every call, using the callback app key and secret.
                    OapiChatCreateResponse rsp = client.Execute(req, AccessTokenDefine.GetAccessToken(AllCore.appKey_callback, AllCore.appSecret_callback));
                    if (rsp.Errcode == 0)
                    {
                        ChatId = rsp.Chatid;
                        flag = false;
                        LogHelper.WriteLog(JsonConvert.SerializeObject(rsp), "第一次创建成功");
                    }
                    else
                    {
                        LogHelper.WriteLog(Name + " | " + OwnerUserId + " | " + JsonConvert.SerializeObject(userBatch) + " | " + JsonConvert.SerializeObject(rsp), "创建部门群报错");
                        break;
                    }
                }
                else
                {
                    LogHelper.WriteLog(Name + " | " + OwnerUserId + " | " + JsonConvert.SerializeObject(userBatch.ToList()), "后续加人");
                    IDingTalkClient client = new DefaultDingTalkClient("https://oapi.dingtalk.com/chat/update");
                    OapiChatUpdateRequest req = new OapiChatUpdateRequest();
                    req.Chatid = ChatId;
                    req.AddUseridlist = userBatch.ToList();
                    OapiChatUpdateResponse rsp = client.Execute(req, AccessTokenDefine.GetAccessToken(AllCore.appKey_callback, AllCore.appSecret_callback));
                    if (rsp.Errcode == 0)
                    {
                        LogHelper.WriteLog(JsonConvert.SerializeObject(rsp), "后续加人成功");
                    }
                    else
                    {
                        LogHelper.WriteLog(ChatId + " | " + Name + " | " + OwnerUserId + " | " + JsonConvert.SerializeObject(userBatch) + " | " + JsonConvert.SerializeObject(rsp), "向部门中插入人员时报错");
                    }
                }
                PageNo++;
                // The loop ends after the page for which the paged list reports no next page.
                HasNextPage = userBatch.HasNextPage;
            }
            return ChatId;
        }

        /// <summary>
        /// Collects the user ids of one DingTalk department from user/simplelist, 100 users per
        /// request, advancing offset by 100 each time (0, 100, 200, ...). The loop continues as
        /// long as the latest response reports HasMore, whether or not that response succeeded. A
        /// failed or empty response adds nothing and is logged with the department id.
        /// </summary>
        public static List<string> GetDeptPerson(long code)
        {
            List<string> userids = new List<string>();

            int offset = 0;
            int pagesize = 100;
            var flag = true;
            while (flag)
            {
                IDingTalkClient client = new DefaultDingTalkClient("https://oapi.dingtalk.com/user/simplelist");
                OapiUserSimplelistRequest request = new OapiUserSimplelistRequest();
                request.DepartmentId = code;
                request.Offset = offset;
                request.Size = pagesize;
                // The request is sent as an HTTP GET.
                request.SetHttpMethod("GET");
                OapiUserSimplelistResponse response = client.Execute(request, AccessTokenDefine.GetAccessToken(AllCore.appKey_callback, AllCore.appSecret_callback));
                if (response.Errcode == 0 && response.Userlist != null)
                {
                    userids = userids.Concat(response.Userlist.Select(s => s.Userid)).ToList();
                }
                else
                {
                    LogHelper.WriteLog("部门ID：" + code.ToString() + " | " + JsonConvert.SerializeObject(response), "获取部门下的人员详情报错");
                }
                flag = response.HasMore;
                offset = offset + pagesize;
            }
            return userids;
        }

        /// <summary>
        /// Adds AddUseridlist to an existing chat through chat/update in pages of 20. It returns
        /// the errcode of the last page as text, so "0" only means the final page succeeded; errors
        /// from earlier pages appear only in the log. Name and OwnerUserId are used only in log
        /// lines.
        /// </summary>
        public static string AddChat(string Name, string ChatId, string OwnerUserId, List<string> AddUseridlist)
        {
            var PageNo = 1;
            var PageSize = 20;
            var HasNextPage = true;
            var rsp1 = "";
            while (HasNextPage)
            {
                var userBatch = AddUseridlist.ToPagedList(PageNo, PageSize);
                LogHelper.WriteLog(Name + " | " + OwnerUserId + " | " + JsonConvert.SerializeObject(userBatch.ToList()), "后续加人");

                IDingTalkClient client = new DefaultDingTalkClient("https://oapi.dingtalk.com/chat/update");
                OapiChatUpdateRequest req = new OapiChatUpdateRequest();
                req.Chatid = ChatId;
                req.AddUseridlist = userBatch.ToList();
                OapiChatUpdateResponse rsp = client.Execute(req, AccessTokenDefine.GetAccessToken(AllCore.appKey_callback, AllCore.appSecret_callback));
                if (rsp.Errcode == 0)
                {
                    rsp1 = rsp.Errcode.ToString();
                    LogHelper.WriteLog(JsonConvert.SerializeObject(rsp), "后续加人成功");
                }
                else
                {
                    rsp1 = rsp.Errcode.ToString();
                    LogHelper.WriteLog(ChatId + " | " + Name + " | " + OwnerUserId + " | " + JsonConvert.SerializeObject(userBatch) + " | " + JsonConvert.SerializeObject(rsp), "向部门中插入人员时报错");
                }

                PageNo++;
                HasNextPage = userBatch.HasNextPage;
            }
            return rsp1;
        }

        /// <summary>
        /// Uses the same paging as AddChat but removes members through DelUseridlist. This overload
        /// also sends Owner with every request. The return value is the last page's errcode as
        /// text.
        /// </summary>
        public static string DelChat(string Name, string ChatId, string OwnerUserId, List<string> DelUseridlist)
        {
            var PageNo = 1;
            var PageSize = 20;
            var HasNextPage = true;
            var rsp1 = "";
            while (HasNextPage)
            {
                var userBatch = DelUseridlist.ToPagedList(PageNo, PageSize);
                LogHelper.WriteLog(Name + " | " + OwnerUserId + " | " + JsonConvert.SerializeObject(userBatch.ToList()), "后续删人");

                IDingTalkClient client = new DefaultDingTalkClient("https://oapi.dingtalk.com/chat/update");
                OapiChatUpdateRequest req = new OapiChatUpdateRequest();
                req.Owner = OwnerUserId;
                req.Chatid = ChatId;
                req.DelUseridlist = userBatch.ToList();
                OapiChatUpdateResponse rsp = client.Execute(req, AccessTokenDefine.GetAccessToken(AllCore.appKey_callback, AllCore.appSecret_callback));
                if (rsp.Errcode == 0)
                {
                    rsp1 = rsp.Errcode.ToString();
                    LogHelper.WriteLog(JsonConvert.SerializeObject(rsp), "后续删人成功");
                }
                else
                {
                    rsp1 = rsp.Errcode.ToString();
                    LogHelper.WriteLog(ChatId + " | " + Name + " | " + OwnerUserId + " | " + JsonConvert.SerializeObject(userBatch) + " | " + JsonConvert.SerializeObject(rsp), "向部门中删除人员时报错");
                }

                PageNo++;
                HasNextPage = userBatch.HasNextPage;
            }
            return rsp1;
        }

        /// <summary>
        /// Removes members in pages of 20, sending only ChatId and DelUseridlist with no owner. The
        /// result is the errcode of the final page. An empty list still sends one request with no
        /// ids.
        /// </summary>
        public static string DelChat(string ChatId, List<string> DelUseridlist)
        {
            var PageNo = 1;
            var PageSize = 20;
            var HasNextPage = true;
            var rsp1 = "";
            while (HasNextPage)
            {
                var userBatch = DelUseridlist.ToPagedList(PageNo, PageSize);
                LogHelper.WriteLog(JsonConvert.SerializeObject(userBatch.ToList()), "后续删人");

                IDingTalkClient client = new DefaultDingTalkClient("https://oapi.dingtalk.com/chat/update");
                OapiChatUpdateRequest req = new OapiChatUpdateRequest();
                req.Chatid = ChatId;
                req.DelUseridlist = userBatch.ToList();
                OapiChatUpdateResponse rsp = client.Execute(req, AccessTokenDefine.GetAccessToken(AllCore.appKey_callback, AllCore.appSecret_callback));
                if (rsp.Errcode == 0)
                {
                    rsp1 = rsp.Errcode.ToString();
                    LogHelper.WriteLog(JsonConvert.SerializeObject(rsp), "后续删人成功");
                }
                else
                {
                    rsp1 = rsp.Errcode.ToString();
                    LogHelper.WriteLog(ChatId + " |  " + JsonConvert.SerializeObject(userBatch) + " | " + JsonConvert.SerializeObject(rsp), "向部门中删除人员时报错");
                }

                PageNo++;
                HasNextPage = userBatch.HasNextPage;
            }
            return rsp1;
        }

        /// <summary>
        /// 群聊小助手通过授权后可以有修改授权内群里普通成员角色的权限
        /// </summary>
        /// <param name="chatId"></param>
        /// <param name="userids"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        public static long UpdateSubAdmin(string ChatId, string userids, long role)
        {
            // Sends one topapi/chat/subadmin/update call, passing userids and role through
            // unchanged, and returns DingTalk's errcode, where 0 means success.
            IDingTalkClient client = new DefaultDingTalkClient("https://oapi.dingtalk.com/topapi/chat/subadmin/update");
            OapiChatSubadminUpdateRequest req = new OapiChatSubadminUpdateRequest();
            req.Chatid = ChatId;
            req.Userids = userids;
            req.Role = role;
            OapiChatSubadminUpdateResponse rsp = client.Execute(req, AccessTokenDefine.GetAccessToken(AllCore.appKey_callback, AllCore.appSecret_callback));
            return rsp.Errcode;
        }

        /// <summary>
        /// Merges a punch time with a matching fill-check record for the same person, date and
        /// type. Type 0 keeps the earlier of the two times, and any other type keeps the later one.
        /// With no matching record, checkTime is returned unchanged; with an empty checkTime, the
        /// record's time is returned. For example, with checkTime 08:55 and a record at 08:50, type
        /// 0 gives 08:50 and type 1 gives 08:55.
        /// </summary>
        public static string CompareShiftTime(decimal IdPerson, DateTime date, byte type, string checkTime)
        {
            SqlSugarContext sqlSugarContext = new SqlSugarContext();
            using (var db = sqlSugarContext.DbContext)
            {
                // Matches only rows with PS false and Status 1. Only list[0] is used and no
                // ordering is applied, so when several rows match, the database decides which one
                // counts.
                var list = db.Queryable<FC_FillCheckRecords>().Where(w => w.PS == false && w.Type == type && w.Date == date && w.Status == 1 && w.IdCreater == IdPerson).ToList();
                if (list != null && list.Count != 0)
                {
                    if (checkTime != "")
                    {
                        if (type == 0)
                        {
                            // Convert.ToDateTime throws if checkTime is not a parseable date and
                            // time.
                            if (Convert.ToDateTime(checkTime) < (list[0].CheckTime))
                            {
                                return checkTime;
                            }
                            else
                            {
                                // The record time becomes text through DateTime.ToString, so its
                                // format follows the current culture rather than the format of
                                // checkTime.
                                return list[0].CheckTime.ToString();
                            }
                        }
                        else
                        {
                            if (Convert.ToDateTime(checkTime) < (list[0].CheckTime))
                            {
                                return list[0].CheckTime.ToString();
                            }
                            else
                            {
                                return checkTime;
                            }
                        }
                    }
                    else
                    {
                        return list[0].CheckTime.ToString();
                    }
                }
                else
                {
                    return checkTime;
                }
            }
        }


        /// <summary>
        /// Reports whether a room has reached its capacity. The number of DM_PersonCheckInfo rows
        /// for the room plus DM_TempCheckRecords rows with PS false is compared with the Count of
        /// the room's type. For example, a capacity of 4 with 3 people and 1 temporary record gives
        /// 4 ≥ 4, so the result is true.
        /// </summary>
        public static bool IsFull(decimal IdRoom)
        {
            SqlSugarContext sqlSugarContext = new SqlSugarContext();
            using (var db = sqlSugarContext.DbContext)
            {
                var flag = false;
                var limit = 0m;

                // All rooms, and below all room types, are loaded and then filtered in memory.
                var rooms = db.Queryable<DM_Room>().ToList();
                decimal IdRoomType = rooms.Where(w => w.Id == IdRoom).Select(s => s.IdRoomType).FirstOrDefault();

                // An unknown room, or one with IdRoomType 0, leaves limit at 0. Because count is
                // never negative, such a room is then reported full.
                if (IdRoomType != 0)
                {
                    var roomTypes = db.Queryable<DM_RoomType>().ToList();
                    limit = roomTypes.Where(w => w.Id == IdRoomType).Select(s => s.Count).FirstOrDefault();
                }

                var persons = db.Queryable<DM_PersonCheckInfo>().Where(w => w.IdRoom == IdRoom).ToList();
                var temps = db.Queryable<DM_TempCheckRecords>().Where(w => w.PS == false && w.IdRoom == IdRoom).ToList();
                var count = 0m;
                if (persons != null && persons.Count != 0)
                {
                    count = count + persons.Count;
                }
                if (temps != null && temps.Count != 0)
                {
                    count = count + temps.Count;
                }
                if (count >= limit)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
        }

        /// <summary>
        /// Returns an empty string when compensatory leave may proceed, otherwise a message to
        /// show. First it throttles: if more than 200 AM_ReservedRecords rows were created in the
        /// last minute, it returns a busy message and nothing else runs. Otherwise it compares last
        /// month's compensatory-leave total from DingTalk with the total recorded locally. When
        /// they differ it returns a pending-sync message; flag 0 picks wording addressed to the
        /// person themself, and any other value picks wording about another person.
        /// </summary>
        public static string CheckCompensatory(decimal IdPerson,int flag)
        {
            SqlSugarContext sqlSugarContext = new SqlSugarContext();
            using (var db = sqlSugarContext.DbContext)
            {
                string PsnNum = "";
                var startTime = DateTime.Now.AddMinutes(-1);
                var reservedRecords = db.Queryable<AM_ReservedRecords>().Where(w => w.CreateTime >= startTime).ToList();
                if (reservedRecords != null && reservedRecords.Count > 200)
                {
                    PsnNum = "当前操作人数过多，请您在3分钟后再试";
                }
                else
                {
                    // Builds last month's bounds. The "yyyy-MM" round trip gives day 1 of the
                    // previous month at 00:00, and currentDate is that month's last day at
                    // 23:59:59. queryDate is day 1 of the current month and serves as an exclusive
                    // upper bound.
                    var fromDate = Convert.ToDateTime(DateTime.Now.AddMonths(-1).ToString("yyyy-MM"));
                    var currentDate = Convert.ToDateTime((fromDate.AddMonths(1).AddDays(-1)).ToString("yyyy-MM-dd 23:59:59"));
                    var queryDate = Convert.ToDateTime(fromDate.AddMonths(1));

                    // First throws if no person has this Id.
                    var personNum = db.Queryable<OR_Person>().Where(w => w.Id == IdPerson).Select(s => s.PsnNum).First();
                    var leavetimebynames = DingTalks.GetLeaveTime(personNum, "调休", fromDate, currentDate, AccessToken.GetAccessToken());

                    // Only the first result column is summed, with each value converted to
                    // decimal.
                    var DingTalksSum = leavetimebynames.Result.Columns[0].Columnvals.Sum(s => Convert.ToDecimal(s.Value));
                    LogHelper.WriteLog(DingTalksSum.ToString(), "DingTalksSum");
                    // The local total adds the weekday, rest-day and holiday amounts of
                    // DingtalkLeave rows in the same month.
                    var systemSum = db.Queryable<AM_OvertimeAndLeave>().Where(w => w.PS == false && w.SourceType == "DingtalkLeave" && w.RecodDate >= fromDate && w.RecodDate < queryDate && w.IdPerson == IdPerson).Sum(s => s.WeekdayAdd + s.RestdayAdd + s.HolidayAdd);
                    LogHelper.WriteLog(systemSum.ToString(), "systemSum");
                    // The comparison uses the absolute value of the local sum, so a negative
                    // stored total can still match the DingTalk figure. A mismatch only sets the
                    // message. The reservation row below is inserted either way, so every call
                    // that passes the throttle adds to the count checked at the start.
                    if (DingTalksSum != Math.Abs(systemSum))
                    {
                        if (flag == 0)
                        {
                            PsnNum = "您还有部分调休数据正在审批中或正在同步至考勤中，请确保您所有请假单都审批完成，如依然有此提示，则说明数据正在同步计入考勤中，请您等待1小时后再试";
                        }
                        else
                        {
                            PsnNum = "该人员还有部分调休数据正在审批中或正在同步至考勤中，请确保您所有请假单都审批完成，如依然有此提示，则说明数据正在同步计入考勤中，请您等待1小时后再试";
                        }
                    }

                    //插入记录限制调休消费并发
                    InsertReservedRecords(IdPerson);
                }
                return PsnNum;
            }
        }

        /// <summary>
        /// Writes one AM_ReservedRecords row for the person; these are the rows CheckCompensatory
        /// counts over the last minute. CreateTime goes through a format-and-parse round trip that
        /// drops fractions of a second.
        /// </summary>
        public static void InsertReservedRecords(decimal IdPerson)
        {
            SqlSugarContext sqlSugarContext = new SqlSugarContext();
            using (var db = sqlSugarContext.DbContext)
            {
                AM_ReservedRecords aM_ReservedRecords = new AM_ReservedRecords()
                {
                    IdPerson = IdPerson,
                    CreateTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                };
                db.Insertable(aM_ReservedRecords).ExecuteCommand();
            }
        }
    }
}
