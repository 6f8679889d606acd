using System.Linq;
using Xunit;
using ZENDARIX.Project.Utils;
using ZENDARIX.Project.Utils.Http;

namespace SFA.Tests
{
    /// <summary>The ICS and AMap calls against the two stand-in instances.</summary>
    public class HttpRequestHelperTests
    {
        public HttpRequestHelperTests()
        {
            // Both instances are reseeded before every fact, so tokens, stock and frozen rows
            // never carry over. As the asserts show, the seed gives SKU 101 a stock of 10 and SKU
            // 102 a stock of 5.
            StandIn.Seed(StandIn.Production, StandIn.Ics());
            StandIn.Seed(StandIn.Test, StandIn.Ics());
        }

        [Fact]
        public void Login_gives_a_token_of_its_own_host()
        {
            var production = HttpRequestHelper.GetICSToken();
            var test = HttpRequestHelper.GetICSToken_Test();

            Assert.Equal(200, production.Code);
            Assert.Equal(10000, production.JsonData.UserInfoID);
            // Each login adds one token to its own instance's list. Single() therefore shows each
            // host received exactly one login, and that each token came back to the caller that
            // asked that host.
            Assert.Equal(production.JsonData.Token, (string)StandIn.Data(StandIn.Production)["tokens"].Single()["Token"]);
            Assert.Equal(test.JsonData.Token, (string)StandIn.Data(StandIn.Test)["tokens"].Single()["Token"]);
        }

        [Fact]
        public void Freeze_then_restore_moves_the_stock_and_a_freeze_beyond_it_is_refused()
        {
            string token = HttpRequestHelper.GetICSToken().JsonData.Token;

            // Freezing 4 of SKU 101 takes its stock from 10 to 6 and records the activity id in
            // frozen. Restoring 4 brings it back to 10.
            Assert.Equal(200, HttpRequestHelper.ICSDongjieStock(token, 101, 4, "DGH2212001").Code);
            Assert.Equal(6, StandIn.Stock(StandIn.Production, 101));
            Assert.Equal("DGH2212001", (string)StandIn.Data(StandIn.Production)["frozen"].Single()["ActID"]);

            Assert.Equal(200, HttpRequestHelper.ICSReturnStock(token, 101, 4).Code);
            Assert.Equal(10, StandIn.Stock(StandIn.Production, 101));

            // SKU 102 holds 5, so freezing 6 would leave −1. The call is refused with 库存不足 and the
            // stock stays at 5.
            var refused = HttpRequestHelper.ICSDongjieStock(token, 102, 6, "DGH2212001");
            Assert.NotEqual(200, refused.Code);
            Assert.Contains("库存不足", refused.Msg);
            Assert.Equal(5, StandIn.Stock(StandIn.Production, 102));

            Assert.NotEqual(200, HttpRequestHelper.ICSDongjieStock("bad token", 101, 1, "DGH2212001").Code);
        }

        [Fact]
        public void The_test_calls_reach_the_test_instance_only()
        {
            string token = HttpRequestHelper.GetICSToken_Test().JsonData.Token;

            // Freezing 3 on the test instance takes its SKU 101 from 10 to 7 while production's
            // stays at 10.
            Assert.Equal(200, HttpRequestHelper.ICSDongjieStock_Test(token, 101, 3, "DGH2212002").Code);
            Assert.Equal(7, StandIn.Stock(StandIn.Test, 101));
            Assert.Equal(10, StandIn.Stock(StandIn.Production, 101));

            Assert.Equal(200, HttpRequestHelper.ICSReturnStock_Test(token, 101, 3).Code);
            Assert.Equal(10, StandIn.Stock(StandIn.Test, 101));
        }

        [Fact]
        public void Product_lists()
        {
            StandIn.Seed(StandIn.Test, StandIn.Ics(stock1: 3));

            var production = Assert.Single(HttpRequestHelper.QueryProduct().JsonData);
            Assert.Equal("保温杯", production.ProductName);
            Assert.Equal(120.5m, production.IntegralPrice);
            Assert.Equal(new[] { "10", "5" }, production.List_ProductSku.Select(s => s.StockCount));
            Assert.Equal(102, production.List_ProductSku[1].ProductSkuID);

            var test = Assert.Single(HttpRequestHelper.QueryProductList().JsonData);
            Assert.Equal(1, test.ProductID);
            Assert.Equal("保温杯", test.ProductName);
        }

        [Fact]
        public void SendPostNew_creates_an_activity_once()
        {
            string json = "{\"ActCode\":\"DGH2212003\",\"ActName\":\"新品推广会\"}";

            var created = HttpRequestHelper.SendPostNew("https://icsapi.example/api/activity/createactivity", json, "YOUR_APP_SECRET");
            Assert.Equal("200", created.Code);
            Assert.Equal("新品推广会", (string)StandIn.Data(StandIn.Production)["activities"].Single()["ActName"]);

            var again = HttpRequestHelper.SendPostNew("https://icsapi.example/api/activity/createactivity", json, "YOUR_APP_SECRET");
            Assert.Contains("编号已经存在", again.Msg);
            Assert.NotEqual("200", HttpRequestHelper.SendPostNew("https://icsapi.example/api/activity/createactivity", json, "wrong").Code);
        }

        [Fact]
        public void JsonUrlEncode_flattens_nested_objects_and_arrays()
        {
            string form = HttpRequestHelper.JsonUrlEncode("{\"a\":{\"b\":1,\"c\":{\"d\":\"x y\"}},\"e\":[{\"f\":2},{\"g\":[{\"h\":true}]}],\"i\":null,\"j\":\"上\"}");

            // Nested keys become bracket paths such as a[c][d], and array items use their index
            // such as e[1][g][0][h]. The space becomes +, true becomes True, null becomes an empty
            // value, and 上 becomes lower-case percent-encoded UTF-8.
            Assert.Equal("a[b]=1&a[c][d]=x+y&e[0][f]=2&e[1][g][0][h]=True&i=&j=%e4%b8%8a", form);
        }

        [Fact]
        public void Geocoding_an_address()
        {
            // This replaces the production data with an AMap key and one known place. Its location
            // "121.505,31.234" is expected to be split into longitude then latitude, and an
            // address with no matching place gives null.
            StandIn.Seed(StandIn.Production, new
            {
                amapKey = "YOUR_AMAP_KEY",
                places = new[] { new { address = "上海市浦东新区世纪大道100号", location = "121.505,31.234", province = "上海市", city = "上海市" } },
            });

            var place = Distance.GetLongLatByAddress("上海市浦东新区世纪大道100号");
            Assert.Equal("121.505", place.longitude);
            Assert.Equal("31.234", place.latitude);
            Assert.Equal("上海市", place.province);

            Assert.Null(Distance.GetLongLatByAddress("火星基地1号"));
        }
    }
}
