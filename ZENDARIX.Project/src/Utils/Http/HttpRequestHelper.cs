/*
 * Form-encoded HTTP calls to the shop API through RestSharp, plus a helper that flattens JSON into
 * bracketed form fields. Each call builds a new client with no timeout and posts form parameters.
 * It then deserializes the response body with Newtonsoft.Json into a nested model class, without
 * reading the HTTP status. The stock calls need a token from a login: GetICSToken returns it in
 * JsonData.Token, and ICSDongjieStock or ICSReturnStock send it as the Authorization header.
 * Methods ending in _Test, and QueryProductList, call test hosts; the others call the production
 * host.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using ZENDARIX.Project.Utils.Log;

namespace ZENDARIX.Project.Utils.Http
{
    /// <summary>
    /// http请求帮助类
    /// </summary>
    public class HttpRequestHelper
    {

       




        /// <summary>
        /// 解析json串 拼接为Data 包含子元素
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static string JsonUrlEncode(string json)
        {
            // The top-level JSON must be an object. Newtonsoft leaves nested values as JObject or
            // JArray, and GetFormDataContent recognises these by type name and walks them.
            // Example: {"a":{"b":1},"c":[{"d":2}]} becomes a[b]=1&c[0][d]=2.
            Dictionary<string, object> keyValuePairs = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> item in keyValuePairs)
            {
                sb.Append(GetFormDataContent(item, ""));
            }
            // Every pair ends with '&', so the last one is trimmed here; an empty object gives an
            // empty string.
            return sb.ToString().TrimEnd('&');
        }

        /// <summary>
        /// 转化为表单形式
        /// </summary>
        /// <param name="item"></param>
        /// <param name="preStr">上级元素</param>
        /// <returns></returns>
        private static string GetFormDataContent(KeyValuePair<string, object> item, string preStr)
        {
            // preStr holds the bracketed path of the parent and is empty at the top level. A key
            // is written as preStr[key], or bare when preStr is empty. Null and empty-string
            // values become key= with nothing after it. For scalars only the value is URL-encoded,
            // never the key, and a JSON boolean prints as True or False from .NET's ToString.
            StringBuilder sb = new StringBuilder();
            //空值
            if (string.IsNullOrEmpty(item.Value?.ToString()))
            {
                //加转义
                sb.AppendFormat("{0}={1}", string.IsNullOrEmpty(preStr) ? item.Key : preStr + "[" + item.Key + "]" /*url编码*/, System.Web.HttpUtility.UrlEncode(item.Value?.ToString() ?? ""));
                sb.Append("&");
            }
            //数组
            else if ((item.Value)?.GetType().Name.Equals("JArray") == true)
            {
                //解析成对象
                List<object> list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<object>>(item.Value.ToString());
                // Each object element is serialized again and read back as a dictionary; any other
                // element is written under its index. Element i adds [i] to the path, so
                // c:[{d:2}] under parent p gives p[c][0][d], and c:["x"] gives p[c][0]=x.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i]?.GetType().Name.Equals("JObject") != true)
                    {
                        sb.Append(GetFormDataContent(new KeyValuePair<string, object>(i.ToString(), list[i]), string.IsNullOrEmpty(preStr) ? item.Key : preStr + "[" + item.Key + "]"));
                        continue;
                    }
                    //转换为键值对
                    Dictionary<string, object> keyValues = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(Newtonsoft.Json.JsonConvert.SerializeObject(list[i]));
                    foreach (KeyValuePair<string, object> keypair in keyValues)
                    {
                        //递归
                        sb.Append(GetFormDataContent(keypair, string.IsNullOrEmpty(preStr) ? item.Key + "[" + i + "]" : preStr + "[" + item.Key + "]" + "[" + i + "]"));

                    }

                }
            }
            //对象
            else if ((item.Value)?.GetType().Name.Equals("JObject") == true)
            {
                //解析成对象
                Dictionary<string, object> keyValues = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(item.Value.ToString());
                // A nested object adds its own key to the path and recurses. An empty object or an
                // empty array adds nothing at all, not even the key.
                foreach (KeyValuePair<string, object> items in keyValues)
                {
                    //递归
                    sb.Append(GetFormDataContent(items, string.IsNullOrEmpty(preStr) ? item.Key : preStr + "[" + item.Key + "]"));
                }
            }
            else
            {
                //加转义
                sb.AppendFormat("{0}={1}", string.IsNullOrEmpty(preStr) ? item.Key : preStr + "[" + item.Key + "]", System.Web.HttpUtility.UrlEncode(item.Value?.ToString() ?? ""));
                sb.Append("&");
            }
            return sb.ToString();
        }



        /// <summary>
        /// 带token的
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <param name="authorizationStr"></param>
        /// <returns></returns>
        public static SendPostNewRetModel SendPostNew(string url,string postData, string authorizationStr)
        {
            // postData is sent as a single form field named jsonStr, and authorizationStr goes
            // unchanged into the Authorization header. Timeout.Infinite leaves the request with no
            // client-side timeout.
            var client = new RestClient(AppSettings.MapHost(url));
            client.Timeout = Timeout.Infinite;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", authorizationStr);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddParameter("jsonStr", postData);
            IRestResponse response = client.Execute(request);
             // The status code is not read; the result depends only on the response body.
             return Newtonsoft.Json.JsonConvert.DeserializeObject<SendPostNewRetModel>(response.Content);
        }

        /// <summary>
        /// 商品返回值实体类
        /// </summary>
        public class SendPostNewRetModel
        {
            /// <summary>
            /// 消息代码
            /// </summary>
            public string Code { get; set; }
            /// <summary>
            /// 消息文本
            /// </summary>
            public string Msg { get; set; }
            /// <summary>
            /// 返回内容
            /// </summary>
            public string Data { get; set; }
            public string JsonData { get; set; }
        }


        /// <summary>
        /// 获取全部商品列表
        /// </summary>
        /// <returns></returns>
        public static ContentModel QueryProduct()
        {
            // Lists products from the production host with a fixed UserInfoID parameter and no
            // Authorization header.
            string url = "https://api.store.example/api/FProduct/ProductList";
            var client = new RestClient(AppSettings.MapHost(url));
            client.Timeout = Timeout.Infinite;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddParameter("UserInfoID", 10000);
            IRestResponse response = client.Execute(request);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ContentModel>(response.Content);
        }

        /// <summary>
        /// 获取全部商品列表 测试环境
        /// </summary>
        /// <returns></returns>
        public static ContentModel_pro QueryProductList()
        {
            // The same listing call over plain HTTP to a test host, read into ContentModel_pro,
            // which maps only the product ID and name.
            string url = "http://test2.store.example/api/FProduct/ProductList";
            var client = new RestClient(AppSettings.MapHost(url));
            client.Timeout = Timeout.Infinite;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddParameter("UserInfoID", 10000);
            IRestResponse response = client.Execute(request);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ContentModel_pro>(response.Content);
        }

        /// <summary>
        /// 返回值实体类
        /// </summary>
        public class ContentModel
        {
            public string Msg { get; set; }
            public decimal Code { get; set; }
            /// <summary>
            /// Newtonsoft matches these property names to the JSON field names, ignoring case, so
            /// renaming a property stops that field from being filled.
            /// </summary>
            public List<ProductDetailsModel> JsonData { get; set; }
        }

        public class ProductDetailsModel
        {
            /// <summary>
            /// 产品名称
            /// </summary>
            public string ProductName { get; set; }
            /// <summary>
            /// 产品兑换价格
            /// </summary>
            public decimal IntegralPrice { get; set; }
            /// <summary>
            /// 1 启用 2 停用
            /// </summary>
            public decimal ProductStatus { get; set; }
            /// <summary>
            /// 对于产品规格列表
            /// </summary>
            public List<SkuModel> List_ProductSku { get; set; }

        }


        /// <summary>
        /// One specification of a product. Its ProductSkuID has the same name as the parameter
        /// taken by the freeze and restore calls. StockCount is held as text and must be parsed
        /// before any arithmetic.
        /// </summary>
        public class SkuModel
        {
            /// <summary>
            /// 对于产品规格ID
            /// </summary>
            public long ProductSkuID { get; set; }
            /// <summary>
            /// 规格命名
            /// </summary>
            public string SkuName { get; set; }
            /// <summary>
            /// 库存数量
            /// </summary>
            public string StockCount { get; set; }

        }




        /// <summary>
        /// 获取全部商品列表内容实体类
        /// </summary>
        public class ContentModel_pro
        {
            public string Msg { get; set; }
            public decimal Code { get; set; }
            public List<ProductDetailsModel_pro> JsonData { get; set; }
        }




        /// <summary>
        /// Only the ID and name are mapped; Newtonsoft skips other fields in the response.
        /// </summary>
        public class ProductDetailsModel_pro
        {
            /// <summary>
            /// 产品ID
            /// </summary>
            public decimal ProductID { get; set; }
            /// <summary>
            /// 产品名称
            /// </summary>
            public string ProductName { get; set; }
        }



        public class List_ProductSkuModel
        {
            /// <summary>
            /// 对于产品规格ID
            /// </summary>
            public int ProductSkuID { get; set; }
        }




        /// <summary>
        /// 获取ics的token值
        /// </summary>
        public static getTokenModel GetICSToken()
        {
            try
            {
                // Logs in with fixed form credentials. The result's JsonData.Token is what the
                // stock calls send as Authorization, and ExpireTime comes back as text. Only the
                // status code is written to the console.
                string url = "https://api.store.example/api/FUser/FUserLogin";
                var client = new RestClient(AppSettings.MapHost(url));
                client.Timeout = Timeout.Infinite;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.AddParameter("UserName", "api_user");
                request.AddParameter("Password", "YOUR_PASSWORD");
                IRestResponse response = client.Execute(request);
                Console.WriteLine("接口数据：" + response.StatusCode);
                return Newtonsoft.Json.JsonConvert.DeserializeObject<getTokenModel>(response.Content);
            }
            catch (Exception e)
            {
                // The message is logged and the exception is thrown again, so the caller still
                // sees the failure.
                LogHelper.WriteLog(e.Message, "获取ICStoken 报错");
                throw;
            }

        }







        /// <summary>
        /// 获取ics的token值
        /// </summary>
        public static getTokenModel GetICSToken_Test()
        {
       
            // The same login as GetICSToken against a test host, with no catch; it logs the status
            // code through LogHelper instead of the console.
            string url = "https://test1.store.example/api/FUser/FUserLogin";
            var client = new RestClient(AppSettings.MapHost(url));
            client.Timeout = Timeout.Infinite;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddParameter("UserName", "api_user");
            request.AddParameter("Password", "YOUR_PASSWORD");
            IRestResponse response = client.Execute(request);
            LogHelper.WriteLog(response.StatusCode.ToString(), "请求测试环境token接口：");

            return Newtonsoft.Json.JsonConvert.DeserializeObject<getTokenModel>(response.Content);
        }



        /// <summary>
        /// 冻结ics渠道库存
        /// </summary>
        /// <param name="Token">token值</param>
        /// <param name="ProductSkuID">商品ID</param>
        /// <param name="FrozenStcokQuantity">冻结库存</param>
        /// <returns></returns>
        public static ICSDongjie ICSDongjieStock(string Token, long ProductSkuID, int FrozenStcokQuantity,string titleCode)
        {
            // The form field names are sent exactly as written, including FrozenStcokQuantity, and
            // titleCode goes out as ActID, so renaming any of them changes the request the server
            // receives.
            string url = "https://api.store.example/api/FProduct/FrozenInventory";
           
            var client = new RestClient(AppSettings.MapHost(url));
            client.Timeout = Timeout.Infinite;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddHeader("Authorization", Token);
            request.AddParameter("ProductSkuID", ProductSkuID);
            request.AddParameter("FrozenStcokQuantity", FrozenStcokQuantity);
            request.AddParameter("ActID", titleCode);
            IRestResponse response = client.Execute(request);
            // SerializeObject on the body string wraps it in quotes and escapes it, so the log
            // shows the whole response as one JSON string after the SKU ID.
            LogHelper.WriteLog("ProductSkuID："+ProductSkuID.ToString()+"，请求冻结接口返回："  + Newtonsoft.Json.JsonConvert.SerializeObject(response.Content), "OP");

            return Newtonsoft.Json.JsonConvert.DeserializeObject<ICSDongjie>(response.Content);
        }




        /// <summary>
        /// 冻结ics渠道库存
        /// </summary>
        /// <param name="Token">token值</param>
        /// <param name="ProductSkuID">商品ID</param>
        /// <param name="FrozenStcokQuantity">冻结库存</param>
        /// <returns></returns>
        public static ICSDongjie ICSDongjieStock_Test(string Token, long ProductSkuID, int FrozenStcokQuantity, string titleCode)
        {
            // The same freeze request as ICSDongjieStock, sent to a test host; its log line has no
            // SKU ID.
            string url = "https://test1.store.example/api/FProduct/FrozenInventory";

            var client = new RestClient(AppSettings.MapHost(url));
            client.Timeout = Timeout.Infinite;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddHeader("Authorization", Token);
            request.AddParameter("ProductSkuID", ProductSkuID);
            request.AddParameter("FrozenStcokQuantity", FrozenStcokQuantity);
            request.AddParameter("ActID", titleCode);
            IRestResponse response = client.Execute(request);
            LogHelper.WriteLog(Newtonsoft.Json.JsonConvert.SerializeObject(response.Content), "请求冻结测试接口返回：");

            return Newtonsoft.Json.JsonConvert.DeserializeObject<ICSDongjie>(response.Content);
        }




        /// <summary>
        /// 归还ics渠道冻结库存
        /// </summary>
        /// <param name="Token">token值</param>
        /// <param name="ProductSkuID">商品ID</param>
        /// <param name="RestoreQuantity">归还库存</param>
        /// <returns></returns>
        public static ICSReturnModel ICSReturnStock(string Token, long ProductSkuID, int RestoreQuantity)
        {

            // Restore sends only the SKU ID and the quantity, with no ActID as the freeze call
            // has, and the token goes out unchanged as Authorization.
            string url = "https://api.store.example/api/FProduct/FRestoreInventory";
            var client = new RestClient(AppSettings.MapHost(url));
            client.Timeout = Timeout.Infinite;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddHeader("Authorization", Token);
            request.AddParameter("ProductSkuID", ProductSkuID);
            request.AddParameter("RestoreQuantity", RestoreQuantity);
            IRestResponse response = client.Execute(request);
            LogHelper.WriteLog("http请求还原接口返回：" + Newtonsoft.Json.JsonConvert.SerializeObject(response.Content), "OP");
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ICSReturnModel>(response.Content);
        }







        /// <summary>
        /// 归还ics渠道冻结库存
        /// </summary>
        /// <param name="Token">token值</param>
        /// <param name="ProductSkuID">商品ID</param>
        /// <param name="RestoreQuantity">归还库存</param>
        /// <returns></returns>
        public static ICSReturnModel ICSReturnStock_Test(string Token, long ProductSkuID, int RestoreQuantity)
        {
            // The same restore request as ICSReturnStock, sent over plain HTTP to a different test
            // host than the _Test login and freeze calls.
            string url = "http://test2.store.example/api/FProduct/FRestoreInventory";
            var client = new RestClient(AppSettings.MapHost(url));
            client.Timeout = Timeout.Infinite;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddHeader("Authorization", Token);
            request.AddParameter("ProductSkuID", ProductSkuID);
            request.AddParameter("RestoreQuantity", RestoreQuantity);
            IRestResponse response = client.Execute(request);
            LogHelper.WriteLog("http请求还原接口返回：" + Newtonsoft.Json.JsonConvert.SerializeObject(response.Content), "OP");
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ICSReturnModel>(response.Content);
        }



        /// <summary>
        /// 获取token返回值实体类
        /// </summary>
        public class getTokenModel
        {
            public string Msg { get; set; }
            public decimal Code { get; set; }
            /// <summary>
            /// Null when the body has no JsonData field, so reading JsonData.Token needs a null
            /// check first.
            /// </summary>
            public JsonDataModel JsonData { get; set; }

        }


        /// <summary>
        /// The login payload: Token is the value the stock calls put in Authorization, and the
        /// numeric IDs are held as decimal.
        /// </summary>
        public class JsonDataModel
        {
            public string Token { get; set; }
            public string ExpireTime { get; set; }
            public decimal UserInfoID { get; set; }
            public decimal UserRoleID { get; set; }
        }

        /// <summary>
        /// 冻结库存返回值实体类
        /// </summary>
        public class ICSDongjie
        {
            /// <summary>
            /// 接口返回信息
            /// </summary>
            public string Msg { get; set; }
            /// <summary>
            /// 接口返回编码10000代表成功
            /// </summary>
            public decimal Code { get; set; }
        }



        /// <summary>
        /// 还原库存实体类
        /// </summary>
        public class ICSReturnModel
        {
            /// <summary>
            /// 接口返回信息
            /// </summary>
            public string Msg { get; set; }
            /// <summary>
            /// 接口返回编码10000代表成功
            /// </summary>
            public decimal Code { get; set; }
        }
    }
}
