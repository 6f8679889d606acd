/*
 * Wraps the Aliyun OSS client for uploading, reading, downloading, checking, deleting and copying
 * stored objects. Each operation catches its own exceptions, writes them to LogHelper as JSON or
 * text, and reports failure as false or null instead of throwing. The instance methods share one
 * OssClient that the constructor creates. The static methods build a fresh client from the
 * credentials on every call. An upload runs in two steps: it stores the object, then makes it
 * publicly readable.
 */
using System;
using Aliyun.OSS;
using Aliyun.OSS.Common;
using ZENDARIX.Project.Utils.Log;
using Newtonsoft.Json;

namespace ZENDARIX.Project.Utils
{
    public class OSSMethod
    {

        /// <summary>
        /// The client is created here and kept for the object's lifetime. If creation fails, the
        /// exception is only logged and client stays null. Every later instance call then fails
        /// inside its own try block and returns false or null.
        /// </summary>
        public OSSMethod(string endpoint, string accessKeyId, string accessKeySecret)
        {
            GetClient(endpoint, accessKeyId, accessKeySecret);
        }

        /// <summary>
        /// The public setter lets callers replace the client that every instance method uses.
        /// </summary>
        public OssClient client { get; set; }

        private void GetClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
            try
            {
                // Catching here means a bad endpoint or bad credentials never surface from the
                // constructor; the failure appears only in the log.
                client = new OssClient(endpoint, accessKeyId, accessKeySecret);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(JsonConvert.SerializeObject(ex), "创建OssClient实例异常");
            }
        }

        /// <summary>
        /// 第一步长传文件
        /// </summary>
        /// <param name="bucketName"></param>
        /// <param name="objectName"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public bool Upload(string bucketName, string objectName, System.IO.Stream content)
        {
            // The outer handler receives only what escapes the inner handlers, such as an
            // exception thrown while one of them is logging.
            try
            {
                try
                {
                    // The caller's stream is read from its current position. Whether it is
                    // disposed is left to the caller.
                    PutObjectResult putResult = client.PutObject(bucketName, objectName, content);
                    LogHelper.WriteLog(JsonConvert.SerializeObject(putResult), objectName + "上传文件返回");
                    //上传成功后修改该文件权限为公共可读，默认为私有读写
                    try
                    {
                        // This ACL change is a separate request made after the put succeeds. If it
                        // fails, the object stays uploaded but private, and the method still
                        // returns false.
                        client.SetObjectAcl(bucketName, objectName, CannedAccessControlList.PublicRead);
                        // True means both the upload and the public-read change succeeded.
                        return true;
                    }
                    catch (Exception ex)
                    {

                        LogHelper.WriteLog(JsonConvert.SerializeObject(ex), objectName + "设置文件权限失败");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(JsonConvert.SerializeObject(ex), objectName + "上传单个文件失败");
                    return false;
                }

            }
            catch (Exception ex)
            {

                LogHelper.WriteLog(JsonConvert.SerializeObject(ex), objectName + "上传单个文件异常");
                return false;
            }
        }
        /// <summary>
        /// 获取文件内容流
        /// </summary>
        /// <param name="bucketName"></param>
        /// <param name="objectName"></param>
        /// <returns></returns>
        public System.IO.Stream GetObjectContent(string bucketName, string objectName)
        {
            try
            {
                // A missing object or a null client throws, and the method returns null. Callers
                // must check for null before reading.
                OssObject ossObject = client.GetObject(bucketName, objectName);
                // The caller owns the returned network stream and should dispose it once reading
                // is done.
                return ossObject.Content;

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.ToString(), ("获取文件内容流异常"));
                return null;
            }
        }
        /// <summary>
        /// 获取远期文件流下载到服务器本地
        /// </summary>
        /// <param name="bucketName"></param>
        /// <param name="objectName"></param>
        /// <param name="downloadFilename"></param>
        /// <returns></returns>
        public bool DownloadToLocal(string bucketName, string objectName, string downloadFilename)
        {
            try
            {
                // The object is fetched in full and streamed to a local file. FileMode.Create
                // below overwrites any existing file at downloadFilename.
                OssObject ossObject = client.GetObject(bucketName, objectName);
                using (System.IO.Stream content = ossObject.Content)
                {
                    // Data is copied in chunks of up to 1024 bytes. For a 2500-byte object, Read
                    // returns 1024, 1024, 452 and then 0, which ends the loop. Writing only len
                    // bytes keeps the last partial chunk from carrying stale bytes from the
                    // buffer.
                    byte[] buf = new byte[1024];
                    using System.IO.FileStream fs = System.IO.File.Open(downloadFilename, System.IO.FileMode.Create);
                    int len = 0;
                    // 通过输入流将文件的内容读取到文件或者内存中。
                    while ((len = content.Read(buf, 0, 1024)) != 0)
                    {
                        fs.Write(buf, 0, len);
                    }
                    fs.Close();
                }
                // Any failure while opening, reading or writing falls through to the catch and
                // returns false. A file that was created by then may remain, partially written.
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.ToString(), ("下载文件到服务器异常"));
                return false;
            }
        }
        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <param name="bucketName"></param>
        /// <param name="objectName"></param>
        /// <returns></returns>
        public bool Exists(string bucketName, string objectName)
        {
            try
            {
                // A missing object yields false without any exception.
                bool exist = client.DoesObjectExist(bucketName, objectName);
                return exist;
            }
            catch (OssException ex)
            {
                // Service errors are caught before general ones so the two get different log
                // captions. Both return false, so false cannot tell "absent" apart from "check
                // failed".
                LogHelper.WriteLog(JsonConvert.SerializeObject(ex), ("判断文件是否存在失败"));
                return false;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(JsonConvert.SerializeObject(ex), ("判断文件是否存在异常"));
                return false;
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="bucketName"></param>
        /// <param name="objectName"></param>
        /// <returns></returns>
        public bool Delete(string bucketName, string objectName)
        {
            try
            {
                // The result is logged and true is returned without inspecting it. Only a thrown
                // exception produces false.
                DeleteObjectResult result = client.DeleteObject(bucketName, objectName);
                LogHelper.WriteLog(JsonConvert.SerializeObject(result), (objectName + "删除文件"));
                return true;

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(JsonConvert.SerializeObject(ex), (objectName + "删除文件异常"));
                return false;
            }
        }
        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="sourceBucket"></param>
        /// <param name="sourceObject"></param>
        /// <param name="targetBucket"></param>
        /// <param name="targetObject"></param>
        /// <returns></returns>
        public bool Copy(string sourceBucket, string sourceObject, string targetBucket, string targetObject)
        {
            try
            {
                // An empty ObjectMetadata is attached as the target's new metadata through
                // NewObjectMetadata on the request.
                var metadata = new ObjectMetadata();
                var req = new CopyObjectRequest(sourceBucket, sourceObject, targetBucket, targetObject)
                {
                    NewObjectMetadata = metadata
                };

                // Source and target may be in different buckets. Both object names go into the log
                // line whether the copy succeeds or fails.
                CopyObjectResult result = client.CopyObject(req);
                LogHelper.WriteLog("sourceObject：" + sourceObject + "，targetObject：" + targetObject + "结果：" + JsonConvert.SerializeObject(result), ("拷贝文件"));
                return true;

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("sourceObject：" + sourceObject + "，targetObject：" + targetObject + "结果：" + JsonConvert.SerializeObject(ex), ("拷贝文件异常"));
                return false;
            }
        }

        #region 静态方法
        /// <summary>
        /// 第一步长传文件
        /// </summary>
        /// <param name="bucketName"></param>
        /// <param name="objectName"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool Upload(string endpoint, string accessKeyId,
            string accessKeySecret, string bucketName, string objectName, System.IO.Stream content)
        {
            // Unlike the instance overload, this one takes credentials and uses no shared state,
            // so it can run without constructing OSSMethod.
            try
            {
                // A client is built per call. An exception here skips the inner try and lands in
                // the outer catch, logged with the "异常" caption. Failures of the operation itself
                // get the "失败" caption from the inner catch.
                var client = new OssClient(endpoint, accessKeyId, accessKeySecret);
                try
                {
                    PutObjectResult putResult = client.PutObject(bucketName, objectName, content);
                    LogHelper.WriteLog(JsonConvert.SerializeObject(putResult), objectName + "上传文件返回");
                    //上传成功后修改该文件权限为公共可读，默认为私有读写
                    try
                    {
                        // Same two-step rule as the instance Upload: true only if both the put and
                        // the ACL change succeed.
                        client.SetObjectAcl(bucketName, objectName, CannedAccessControlList.PublicRead);
                        return true;
                    }
                    catch (Exception ex)
                    {

                        LogHelper.WriteLog(JsonConvert.SerializeObject(ex), objectName + "设置文件权限失败");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(JsonConvert.SerializeObject(ex), objectName + "上传单个文件失败");
                    return false;
                }

            }
            catch (Exception ex)
            {

                LogHelper.WriteLog(JsonConvert.SerializeObject(ex), objectName + "上传单个文件异常");
                return false;
            }
        }

        /// <summary>
        /// 获取文件内容流
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="accessKeyId"></param>
        /// <param name="accessKeySecret"></param>
        /// <param name="bucketName"></param>
        /// <param name="objectName"></param>
        /// <returns></returns>
        public static System.IO.Stream GetObjectContent(string endpoint, string accessKeyId, string accessKeySecret, string bucketName, string objectName)
        {
            try
            {
                // A new client is created for each call, so nothing is reused between calls.
                var client = new OssClient(endpoint, accessKeyId, accessKeySecret);
                try
                {
                    OssObject ossObject = client.GetObject(bucketName, objectName);
                    // The stream outlives the local client variable. The caller must read and
                    // dispose it.
                    return ossObject.Content;
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(JsonConvert.SerializeObject(ex), objectName + "获取文件内容流失败");
                    return null;
                }

            }
            catch (Exception ex)
            {
                // Reached when client construction throws. Returns null just like a failed read,
                // so callers cannot tell the two apart from the result.
                LogHelper.WriteLog(JsonConvert.SerializeObject(ex), objectName + "获取文件内容流异常");
                return null;
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="accessKeyId"></param>
        /// <param name="accessKeySecret"></param>
        /// <param name="bucketName"></param>
        /// <param name="objectName"></param>
        /// <returns></returns>
        public static bool Delete(string endpoint, string accessKeyId,
            string accessKeySecret, string bucketName, string objectName)
        {
            try
            {
                // As in the other static methods, a construction error goes to the outer catch and
                // a delete error to the inner one.
                var client = new OssClient(endpoint, accessKeyId, accessKeySecret);
                try
                {
                    DeleteObjectResult result = client.DeleteObject(bucketName, objectName);
                    LogHelper.WriteLog(JsonConvert.SerializeObject(result), (objectName + "删除文件"));
                    // Returns true without looking at the DeleteObjectResult, so only an exception
                    // yields false.
                    return true;
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(JsonConvert.SerializeObject(ex), (objectName + "删除文件失败"));
                    return false;
                }

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(JsonConvert.SerializeObject(ex), (objectName + "删除单个文件异常"));
                return false;
            }
        }

        #endregion
    }
}
