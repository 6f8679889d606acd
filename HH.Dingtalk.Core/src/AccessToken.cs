/*
 * Fetches a DingTalk access_token with a GET to the gettoken endpoint, using the app key and
 * secret that AllCore reads from the DingTalk settings.
 */
using DingTalk.Api;
using DingTalk.Api.Request;
using DingTalk.Api.Response;
using ZENDARIX.Project.Utils;

namespace HH.Dingtalk.Core.AccessToken
{
    /// <summary>
    /// 钉钉 access_token
    /// </summary>
    public class AccessToken
    {
        /// <summary>
        /// 用应用的 AppKey、AppSecret 获取 access_token
        /// </summary>
        public static string GetAccessToken()
        {
            // The endpoint URL is passed through AppSettings.MapHost before the client is built.
            DefaultDingTalkClient client = new DefaultDingTalkClient(AppSettings.MapHost("https://oapi.dingtalk.com/gettoken"));
            OapiGettokenRequest request = new OapiGettokenRequest
            {
                Appkey = AllCore.appKey,
                Appsecret = AllCore.appSecret,
            };
            request.SetHttpMethod("GET");
            // No token is passed, since this call is what produces one. The response's error code
            // is not checked; AccessToken is read straight from it.
            OapiGettokenResponse response = client.Execute(request, null);
            return response.AccessToken;
        }
    }
}
