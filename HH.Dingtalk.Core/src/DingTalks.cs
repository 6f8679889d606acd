/*
 * Sends one markdown work notification to a user through DingTalk's asynchronous corp-conversation
 * API. The optional text and a detail link are appended to the markdown body before the request is
 * built.
 */
using DingTalk.Api;
using DingTalk.Api.Request;
using DingTalk.Api.Response;
using ZENDARIX.Project.Utils;

namespace HH.Dingtalk.Core
{
    /// <summary>
    /// 钉钉工作通知
    /// </summary>
    public class DingTalks
    {
        /// <summary>
        /// 给用户发一条 markdown 工作通知：标题 title，正文 markdown，其后附 text 与 url 链接（为空则不附）
        /// </summary>
        public static OapiMessageCorpconversationAsyncsendV2Response SendInformation(long agentId, string userId, string title, string markdown, string text, string url, string accessToken)
        {
            string content = markdown;
            if (!string.IsNullOrEmpty(text))
            {
                // Blank-line separators keep each appended part as its own markdown paragraph. For
                // example, markdown "A", text "B" and url u give "A\n\nB\n\n[详情](u)".
                content += "\n\n" + text;
            }
            if (!string.IsNullOrEmpty(url))
            {
                content += "\n\n[详情](" + url + ")";
            }
            DefaultDingTalkClient client = new DefaultDingTalkClient(AppSettings.MapHost("https://oapi.dingtalk.com/topapi/message/corpconversation/asyncsend_v2"));
            // UseridList receives userId exactly as given, so it carries whatever list string the
            // caller passes.
            OapiMessageCorpconversationAsyncsendV2Request request = new OapiMessageCorpconversationAsyncsendV2Request
            {
                AgentId = agentId,
                UseridList = userId,
                Msg_ = new OapiMessageCorpconversationAsyncsendV2Request.MsgDomain
                {
                    Msgtype = "markdown",
                    Markdown = new OapiMessageCorpconversationAsyncsendV2Request.MarkdownDomain { Title = title, Text = content },
                },
            };
            // The caller supplies the token, for example from AccessToken.GetAccessToken. The
            // response is returned without being checked.
            return client.Execute(request, accessToken);
        }
    }
}
