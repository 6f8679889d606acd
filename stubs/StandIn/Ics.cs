/*
 * Stand-in for the ICS store (login, gift stock, product list) and its activity service. Data file:
 *   users:      [{UserName, Password, UserInfoID, UserRoleID}]
 *   tokens:     [{Token, UserName, ExpireTime}]                 written by the login
 *   products:   [{ProductID, ProductName, IntegralPrice, ProductStatus, List_ProductSku: [{ProductSkuID, SkuName, StockCount}]}]
 *   frozen:     [{ActID, ProductSkuID, Quantity}]                written by the freeze
 *   activityKeys: [the Authorization values the activity service accepts]
 *   activities: [the activities created, as posted in jsonStr]
 * Success is Code 200; a failure has another Code and a Msg saying why.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

static class Ics
{
    public static void Map(WebApplication app)
    {
        app.MapPost("/api/FUser/FUserLogin", (HttpRequest request) =>
        {
            var form = request.Form;
            return DataFile.Use(data =>
            {
                var user = data.List("users").FirstOrDefault(u => (string)u["UserName"] == form["UserName"] && (string)u["Password"] == form["Password"]);
                if (user == null)
                {
                    return new { Code = 401, Msg = "用户名或密码错误" };
                }
                string token = Guid.NewGuid().ToString("N");
                string expireTime = DateTime.Now.AddHours(2).ToString("yyyy-MM-dd HH:mm:ss");
                data.List("tokens").Add(new JsonObject { ["Token"] = token, ["UserName"] = (string)user["UserName"], ["ExpireTime"] = expireTime });
                return new
                {
                    Code = 200,
                    Msg = "登录成功",
                    JsonData = new { Token = token, ExpireTime = expireTime, UserInfoID = (decimal)user["UserInfoID"], UserRoleID = (decimal)user["UserRoleID"] },
                };
            });
        });

        app.MapPost("/api/FProduct/FrozenInventory", (HttpRequest request) =>
        {
            var form = request.Form;
            string token = request.Headers.Authorization;
            return DataFile.Use(data => ChangeStock(data, token, form["ProductSkuID"], -int.Parse(form["FrozenStcokQuantity"]), sku =>
                data.List("frozen").Add(new JsonObject { ["ActID"] = form["ActID"].ToString(), ["ProductSkuID"] = (long)sku["ProductSkuID"], ["Quantity"] = int.Parse(form["FrozenStcokQuantity"]) })));
        });

        app.MapPost("/api/FProduct/FRestoreInventory", (HttpRequest request) =>
        {
            var form = request.Form;
            string token = request.Headers.Authorization;
            return DataFile.Use(data => ChangeStock(data, token, form["ProductSkuID"], int.Parse(form["RestoreQuantity"]), sku => { }));
        });

        app.MapPost("/api/FProduct/ProductList", (HttpRequest request) =>
        {
            return DataFile.Use(data => new
            {
                Code = 200,
                Msg = "成功",
                JsonData = data.List("products").Select(p => new
                {
                    ProductID = (long)p["ProductID"],
                    ProductName = (string)p["ProductName"],
                    IntegralPrice = (decimal)p["IntegralPrice"],
                    ProductStatus = (int)p["ProductStatus"],
                    List_ProductSku = p["List_ProductSku"].AsArray().Select(s => new
                    {
                        ProductSkuID = (long)s["ProductSkuID"],
                        SkuName = (string)s["SkuName"],
                        StockCount = s["StockCount"].ToString(),
                    }),
                }),
            });
        });

        app.MapPost("/api/activity/createactivity", (HttpRequest request) =>
        {
            var form = request.Form;
            string key = request.Headers.Authorization;
            return DataFile.Use(data =>
            {
                if (!data.List("activityKeys").Any(k => (string)k == key))
                {
                    return new { Code = "401", Msg = "授权失败" };
                }
                var activity = JsonNode.Parse(form["jsonStr"].ToString()).AsObject();
                var activities = data.List("activities");
                if (activities.Any(a => (string)a["ActCode"] == (string)activity["ActCode"]))
                {
                    return new { Code = "500", Msg = "活动编号已经存在" };
                }
                activities.Add(activity);
                return new { Code = "200", Msg = "创建成功" };
            });
        });
    }

    /// <summary>Adds change to a SKU's stock for a valid token; a freeze (change below 0) needs enough stock.</summary>
    private static object ChangeStock(JsonObject data, string token, string skuId, int change, Action<JsonNode> done)
    {
        var login = data.List("tokens").FirstOrDefault(t => (string)t["Token"] == token);
        if (login == null || DateTime.Parse((string)login["ExpireTime"]) < DateTime.Now)
        {
            return new { Code = 401, Msg = "token无效或已过期" };
        }
        var sku = data.List("products").SelectMany(p => p["List_ProductSku"].AsArray()).FirstOrDefault(s => s["ProductSkuID"].ToString() == skuId);
        if (sku == null)
        {
            return new { Code = 404, Msg = "商品规格不存在：" + skuId };
        }
        int stock = (int)sku["StockCount"];
        if (stock + change < 0)
        {
            return new { Code = 400, Msg = "库存不足，当前库存" + stock };
        }
        sku["StockCount"] = stock + change;
        done(sku);
        return new { Code = 200, Msg = change < 0 ? "冻结成功" : "还原成功" };
    }
}
