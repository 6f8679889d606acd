/*
 * Shrinks an image file toward a size limit in kilobytes. On the first call, a file already under
 * the limit is simply copied. Otherwise the source is redrawn onto a canvas half its width and
 * height and saved as JPEG at the given quality. If the saved file is still too large, the method
 * calls itself with the quality lowered by 10; each pass redraws from the original source and
 * overwrites dFile. Every failure is logged and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using ZENDARIX.Project.Utils.Log;
using System.IO;

namespace ZENDARIX.Project.Utils
{
    /// <summary>
    /// 压缩图片
    /// </summary>
    public class CompressImage
    {


        /// <summary>
        /// 压缩图片
        /// </summary>
        /// <param name="sFile">原始图片路径，如：c:\1.jpg</param>
        /// <param name="dFile">压缩后保存图片地址，如: c:\2.jpg </param>
        /// <param name="flag">压缩质量 1~100</param>
        /// <param name="size">压缩后图片的最大大小</param>
        /// <param name="sfsc">是否是第一次调用</param>
        /// <returns></returns>    
        public static bool CompressImageMethod(string sFile, string dFile, int flag = 100, int size = 200, bool sfsc = true)
        {
            try
            {
                //如果是第一次调用，原始图像大小小于要压缩的大小，则直接复制文件，并且返回true

                FileInfo firstFileInfo = new FileInfo(sFile);

                // size is in kilobytes, so the default 200 means 204800 bytes. Recursive calls
                // pass sfsc false, which skips this copy. CopyTo throws when dFile already exists,
                // and the outer catch turns that into false.
                if (sfsc == true && firstFileInfo.Length < size * 1024)
                {
                    firstFileInfo.CopyTo(dFile);
                    return true;
                }

                Image iSource = Image.FromFile(sFile);

                ImageFormat tFormat = iSource.RawFormat;

                // The canvas is always half the source in each dimension, with integer division.
                int dHeight = iSource.Height / 2;

                int dWidth = iSource.Width / 2;

                int sW = 0, sH = 0;

                //按比例缩放 

                Size tem_size = new Size(iSource.Width, iSource.Height);

                if (tem_size.Width > dHeight || tem_size.Width > dWidth)
                {
                    // This reduces to dHeight > dWidth. Example: an 800×600 source gives dWidth
                    // 400 and dHeight 300; 300 is not greater than 400, so sH = 300 and sW =
                    // 800·300/600 = 400, which fills the canvas from (0,0).
                    if ((tem_size.Width * dHeight) > (tem_size.Width * dWidth))
                    {
                        sW = dWidth;
                        sH = (dWidth * tem_size.Height) / tem_size.Width;
                    }
                    else
                    {
                        sH = dHeight;
                        sW = (tem_size.Width * dHeight) / tem_size.Height;
                    }
                }
                else
                {
                    sW = tem_size.Width;
                    sH = tem_size.Height;
                }

                Bitmap ob = new Bitmap(dWidth, dHeight);

                Graphics g = Graphics.FromImage(ob);

                // Any area the drawn image leaves uncovered, including transparent pixels, comes
                // out WhiteSmoke.
                g.Clear(Color.WhiteSmoke);

                g.CompositingQuality = CompositingQuality.HighQuality;

                g.SmoothingMode = SmoothingMode.HighQuality;

                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                g.DrawImage(iSource, new Rectangle((dWidth - sW) / 2, (dHeight - sH) / 2, sW, sH), 0, 0, iSource.Width, iSource.Height, GraphicsUnit.Pixel);

                g.Dispose();

                //以下代码为保存图片时，设置压缩质量
                EncoderParameters ep = new EncoderParameters();

                long[] qy = new long[1];

                qy[0] = flag;//设置压缩的比例1-100

                EncoderParameter eParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qy);

                ep.Param[0] = eParam;

                try
                {

                    ImageCodecInfo[] arrayICI = ImageCodecInfo.GetImageEncoders();

                    ImageCodecInfo jpegICIinfo = null;

                    for (int x = 0; x < arrayICI.Length; x++)
                    {

                        // The encoder is chosen by its description text. When none matches, the
                        // image is saved in the source's own format, with no quality setting and
                        // no size check.
                        if (arrayICI[x].FormatDescription.Equals("JPEG"))
                        {
                            jpegICIinfo = arrayICI[x];
                            break;
                        }
                    }
                    if (jpegICIinfo != null)
                    {

                        ob.Save(dFile, jpegICIinfo, ep);//dFile是压缩后的新路径

                        FileInfo fi = new FileInfo(dFile);

                        // Each pass lowers quality by 10, and this call returns what the next
                        // pass returns.
                        if (fi.Length > 1024 * size)
                        {
                            flag = flag - 10;

                            return CompressImageMethod(sFile, dFile, flag, size, false);

                        }
                    }

                    else
                    {

                        ob.Save(dFile, tFormat);

                    }

                    return true;

                }

                catch (Exception ex)
                {
                    // Errors from choosing the encoder or saving are logged here; errors from
                    // loading or copying reach the outer catch.
                    LogHelper.WriteLog("压缩报错1：" + ex.Message, "OP");

                    return false;

                }

                finally
                {

                    // This also runs after the recursive call returns, so each pass frees its own
                    // source and canvas.
                    iSource.Dispose();

                    ob.Dispose();

                }



            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("压缩报错2：" + ex.Message, "OP");

                return false;
            }

        }
    }
}
