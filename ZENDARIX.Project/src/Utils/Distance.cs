/*
 * Geographic helpers. GetDistance gives the great-circle distance in metres between two
 * longitude/latitude points. GetLongLatByAddress asks a web geocoding service about an address and
 * maps the first match into a small result model, returning null on any failure. The nested
 * classes mirror the service's JSON response and the returned result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using ZENDARIX.Project.Utils.Log;

namespace ZENDARIX.Project.Utils
{
    public class Distance
    {
        /// <summary>
        /// In metres; it scales the central angle computed in GetDistance into a distance.
        /// </summary>
        private const double EARTH_RADIUS = 6370856.0;//地球半径，单位米


        /// <summary>
        /// 计算两点位置的距离，返回两点的距离，单位 米
        /// </summary>
        /// <param name="lng1"></param>
        /// <param name="lat1"></param>
        /// <param name="lng2"></param>
        /// <param name="lat2"></param>
        /// <returns></returns>
        public static double GetDistance(double lng1, double lat1, double lng2, double lat2)
        {
            // This is the haversine formula on radians; longitude comes before latitude in the
            // arguments. Example: two points on the equator 1° of longitude apart give a = 0 and b
            // ≈ 0.0174533, so the result is about 0.0174533 × 6370856 ≈ 111192 m.
            double radLat1 = Rad(lat1);
            double radLng1 = Rad(lng1);
            double radLat2 = Rad(lat2);
            double radLng2 = Rad(lng2);

            double a = radLat1 - radLat2;
            double b = radLng1 - radLng2;
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b / 2), 2))) * EARTH_RADIUS;
            return result;
        }

        /// <summary>
        /// Degrees to radians, e.g. 180 becomes π.
        /// </summary>
        private static double Rad(double d)
        {
            return d * Math.PI / 180.0;
        }


        /// <summary>
        /// 根据地址返回经纬度
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public static GetLongLatByAddressDataModel GetLongLatByAddress(string address)
        {

            string KEY = "YOUR_AMAP_KEY";//安卓版key

            GetLongLatByAddressDataModel longlatModel = new GetLongLatByAddressDataModel();

            try
            {

                string URI = "https://restapi.amap.com/v3/geocode/geo?key=" + KEY + "&address=" + System.Web.HttpUtility.UrlEncode(address);


                // The request waits at most 15 seconds and does not follow redirects. A timeout or
                // an error status makes GetResponse throw, and the catch then logs it and returns
                // null.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(AppSettings.MapHost(URI));
                request.Method = "GET";
                request.ContentType = "application/json; charset=utf-8";
                request.Accept = "*/*";
                request.Timeout = 15000;//设置超时
                request.AllowAutoRedirect = false;//设置跳转

                //取得返回参数
                WebResponse response = request.GetResponse();
                //返回结果
                string retString = "";
                if (response != null)
                {
                    using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        retString = streamReader.ReadToEnd();
                    }
                }

                GetAddressInfoModel model = Newtonsoft.Json.JsonConvert.DeserializeObject<GetAddressInfoModel>(retString);//使用json.net反序列化

                // Only status 1 counts as success. The first geocode is used, and its location
                // text is split at the comma into longitude and then latitude. An empty geocodes
                // list makes the index throw, which also ends in null.
                if (model.status == 1)
                {
                    longlatModel = new GetLongLatByAddressDataModel
                    {
                        longitude = model.geocodes[0].location.Split(',')[0],
                        latitude = model.geocodes[0].location.Split(',')[1],
                        province = model.geocodes[0].province,
                        city = model.geocodes[0].city as string,
                    };
                    return longlatModel;
                }

                return null;


            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.ToString(), "根据地址获取经纬度");
                return null;
            }
        }

        //根据地址获取经纬度返回model
        public class GetAddressInfoModel
        {
            /// <summary>
            /// A JSON number deserializes here, and a numeric string also converts, so a status
            /// sent as "1" still matches 1.
            /// </summary>
            public decimal status { get; set; }
            public List<geocodesModel> geocodes { get; set; }
        }
        public class geocodesModel
        {
            public string location { get; set; }
            public string province { get; set; }
            /// <summary>
            /// Typed as object, so any JSON value deserializes here; GetLongLatByAddress keeps it
            /// only when it is text (the service sends an empty array when there is no city).
            /// </summary>
            public object city { get; set; }
        }
        public class GetLongLatByAddressDataModel
        {
            public string longitude { get; set; }
            public string latitude { get; set; }
            public string province { get; set; }
            public string city { get; set; }

        }
    }
}
