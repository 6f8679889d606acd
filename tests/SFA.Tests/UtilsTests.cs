/*
 * Unit tests for the shared helpers: week numbering, Unix millisecond timestamps, DES encryption,
 * image copying and shrinking, and distances between coordinates. Each test calls a helper
 * directly with fixed input and checks exact results, so none needs a database or data file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using ZENDARIX.Project.Tools.Week;
using ZENDARIX.Project.Utils;
using ZENDARIX.Project.Utils.DESEncrypt;
using ZENDARIX.Project.Utils.UnixTimeStamp;

namespace SFA.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void Week_arithmetic()
        {
            Assert.Equal(53, GetWeek.MaxWeekOfYear(2021)); // starts on a Friday
            Assert.Equal(54, GetWeek.MaxWeekOfYear(2000)); // a leap year starting on a Saturday
            Assert.Throws<ArgumentException>(() => GetWeek.MaxWeekOfYear(0));

            Assert.Equal(2, GetWeek.DatePart(new DateTime(2024, 1, 10)));  // a Wednesday
            Assert.Equal(2, GetWeek.DatePart(new DateTime(2024, 1, 14)));  // its Sunday shares the number
            Assert.Equal(3, GetWeek.DatePart(new DateTime(2024, 1, 15)));
            Assert.Equal(1, GetWeek.DatePart(new DateTime(2025, 1, 3)));   // its Saturday before lies in 2024

            // The time of day of the third argument, 9:30, carries into the result, and a date
            // with no time gives midnight.
            Assert.Equal(new DateTime(2024, 1, 7, 9, 30, 0), GetWeek.FirstDateOfWeek(2024, 2, new DateTime(2024, 1, 10, 9, 30, 0)));
            Assert.Equal(new DateTime(2024, 1, 7), GetWeek.FirstDateOfWeek(2024, 2, new DateTime(2024, 1, 14)));
            Assert.Equal(DayOfWeek.Monday, GetWeek.GetThisWeekMonday().DayOfWeek);
        }

        [Fact]
        public void Unix_time_stamps_round_trip()
        {
            // GetTime keeps the milliseconds, so converting back gives 1520222264789 again;
            // GetDateTime drops them, which makes its result 789 ms earlier.
            DateTime time = UnixTimeStampCore.GetTime("1520222264789");
            Assert.Equal(1520222264789, UnixTimeStampCore.ConvertDateTimeInt(time));
            Assert.Equal(time.AddMilliseconds(-789), UnixTimeStampCore.GetDateTime("1520222264789"));

            // In a zone with summer time, a summer date takes the offset of that date.
            string zone = Environment.GetEnvironmentVariable("TZ");
            // On Unix, TZ sets the local zone for .NET. ClearCachedData makes TimeZoneInfo.Local
            // read it again, and the finally block restores both.
            Environment.SetEnvironmentVariable("TZ", "Europe/Berlin");
            TimeZoneInfo.ClearCachedData();
            try
            {
                DateTime noon = new DateTime(2025, 7, 1, 12, 0, 0); // 10:00 UTC
                Assert.Equal(noon, UnixTimeStampCore.GetTime("1751364000000"));
                Assert.Equal(1751364000000, UnixTimeStampCore.ConvertDateTimeInt(noon));
                // GetDateTime drops the 789 ms, so the result lands on the same noon.
                Assert.Equal(noon, UnixTimeStampCore.GetDateTime("1751364000789"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void DES_round_trip_and_bad_input()
        {
            // Key and IV are eight characters each, the DES key and block size.
            string cipher = DESEncryptCore.DESEncrypt("销售 SFA 123", "12345678", "87654321");
            Assert.NotEqual("销售 SFA 123", cipher);
            Assert.Equal("销售 SFA 123", DESEncryptCore.DESDecrypt(cipher, "12345678", "87654321"));
            // Input that is not cipher text returns null instead of throwing.
            Assert.Null(DESEncryptCore.DESDecrypt("not base64!", "12345678", "87654321"));
        }

        [Fact]
        public void Images_are_copied_or_shrunk_under_the_limit()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sfa-compress-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            try
            {
                string small = Path.Combine(dir, "small.png");
                // A 10 by 10 PNG is already under the limit, so it is copied byte for byte.
                using (var bitmap = new Bitmap(10, 10))
                {
                    bitmap.Save(small, ImageFormat.Png);
                }
                Assert.True(CompressImage.CompressImageMethod(small, Path.Combine(dir, "small-copy.png")));
                Assert.Equal(File.ReadAllBytes(small), File.ReadAllBytes(Path.Combine(dir, "small-copy.png")));

                string large = Path.Combine(dir, "large.bmp");
                // Seeded random noise keeps the BMP large and hard to compress, and the same on
                // every run.
                var random = new Random(1);
                using (var bitmap = new Bitmap(600, 400))
                {
                    for (int x = 0; x < bitmap.Width; x++)
                        for (int y = 0; y < bitmap.Height; y++)
                            bitmap.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                    bitmap.Save(large, ImageFormat.Bmp);
                }
                string shrunk = Path.Combine(dir, "large.jpg");
                // Expected to end under 60 KB at half size: 600 by 400 becomes 300 by 200.
                Assert.True(CompressImage.CompressImageMethod(large, shrunk, 100, 60));
                Assert.True(new FileInfo(shrunk).Length < 60 * 1024);
                using (var image = Image.FromFile(shrunk))
                {
                    Assert.Equal(new Size(300, 200), image.Size);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Distance_of_one_degree_on_the_equator()
        {
            // Precision 0 rounds both sides to whole metres before comparing.
            Assert.Equal(111192, Distance.GetDistance(120, 0, 121, 0), 0);
            // The same point twice gives exactly 0.
            Assert.Equal(0, Distance.GetDistance(121.47, 31.23, 121.47, 31.23));
        }
    }
}
