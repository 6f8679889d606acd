/*
 * Stand-in for the DingTalk open API that HH.Dingtalk.Core calls (through the SDK stand-in).
 * Data file:
 *   dingtalk:         {appKey, appSecret, agentId}  the app it knows
 *   dingtalkTokens:   [access tokens it gave out]
 *   dingtalkMessages: [{agent_id, userid_list, msg}]  the work notices sent
 * Success is errcode 0; otherwise another errcode and an errmsg.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

static class DingTalk
{
    public static void Map(WebApplication app)
    {
        app.MapGet("/gettoken", (string appkey, string appsecret) => DataFile.Use(data =>
        {
            var known = data["dingtalk"];
            if (known == null || appkey != (string)known["appKey"] || appsecret != (string)known["appSecret"])
            {
                return new { errcode = 40089, errmsg = "不合法的appkey或appsecret" } as object;
            }
            string token = Guid.NewGuid().ToString("N");
            data.List("dingtalkTokens").Add(token);
            return new { errcode = 0, errmsg = "ok", access_token = token, expires_in = 7200 };
        }));

        app.MapPost("/topapi/message/corpconversation/asyncsend_v2", (string access_token, HttpRequest request) =>
        {
            var form = request.Form;
            return DataFile.Use(data =>
            {
                if (!data.List("dingtalkTokens").Any(t => (string)t == access_token))
                {
                    return new { errcode = 40014, errmsg = "不合法的access_token" } as object;
                }
                if (form["agent_id"] != data["dingtalk"]?["agentId"]?.ToString())
                {
                    return new { errcode = 40056, errmsg = "不合法的agentid" };
                }
                var messages = data.List("dingtalkMessages");
                messages.Add(new JsonObject
                {
                    ["agent_id"] = form["agent_id"].ToString(),
                    ["userid_list"] = form["userid_list"].ToString(),
                    ["msg"] = JsonNode.Parse(form["msg"].ToString()),
                });
                return new { errcode = 0, errmsg = "ok", task_id = messages.Count };
            });
        });
    }
}
