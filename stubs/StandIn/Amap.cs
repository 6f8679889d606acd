/*
 * Stand-in for AMap geocoding (GET /v3/geocode/geo). Data file:
 *   amapKey: the key it accepts
 *   places:  [{address, location: "lng,lat", province, city}]
 * A place matches when the asked address contains its address.
 */
using System.Linq;
using Microsoft.AspNetCore.Builder;

static class Amap
{
    public static void Map(WebApplication app)
    {
        app.MapGet("/v3/geocode/geo", (string key, string address) => DataFile.Use(data =>
        {
            if (key != (string)data["amapKey"])
            {
                return new { status = "0", info = "INVALID_USER_KEY", count = "0", geocodes = new object[0] };
            }
            var geocodes = data.List("places").Where(p => address != null && address.Contains((string)p["address"])).Select(p => new
            {
                formatted_address = (string)p["address"],
                location = (string)p["location"],
                province = (string)p["province"],
                city = (string)p["city"],
            }).ToArray<object>();
            return new { status = "1", info = "OK", count = geocodes.Length.ToString(), geocodes };
        }));
    }
}
