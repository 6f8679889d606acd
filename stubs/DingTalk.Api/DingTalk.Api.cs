/*
 * Stand-in for the DingTalk server SDK (namespaces DingTalk.Api, .Request, .Response), which no
 * registry here serves. Only what HH.Dingtalk.Core calls: a client that sends a request to the URL
 * it was given, with the access token as the access_token query parameter (GET with the other
 * parameters in the query, otherwise a form POST), and reads the JSON answer into the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace DingTalk.Api
{
    public interface IDingTalkRequest<T> where T : DingTalkResponse
    {
        string GetHttpMethod();
        IDictionary<string, string> GetParameters();
    }

    public abstract class DingTalkResponse
    {
        [JsonProperty("errcode")]
        public long Errcode { get; set; }

        [JsonProperty("errmsg")]
        public string Errmsg { get; set; }
    }

    public abstract class BaseDingTalkRequest<T> : IDingTalkRequest<T> where T : DingTalkResponse
    {
        private string httpMethod = "POST";

        public void SetHttpMethod(string method)
        {
            httpMethod = method;
        }

        public string GetHttpMethod()
        {
            return httpMethod;
        }

        public abstract IDictionary<string, string> GetParameters();
    }

    public class DefaultDingTalkClient
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly string serverUrl;

        public DefaultDingTalkClient(string serverUrl)
        {
            this.serverUrl = serverUrl;
        }

        public T Execute<T>(IDingTalkRequest<T> request, string session) where T : DingTalkResponse
        {
            string url = serverUrl + "?access_token=" + Uri.EscapeDataString(session ?? "");
            var form = new FormUrlEncodedContent(request.GetParameters().Where(p => p.Value != null));
            HttpResponseMessage answer = request.GetHttpMethod() == "GET"
                ? http.GetAsync(url + "&" + form.ReadAsStringAsync().Result).Result
                : http.PostAsync(url, form).Result;
            return JsonConvert.DeserializeObject<T>(answer.Content.ReadAsStringAsync().Result);
        }
    }
}

namespace DingTalk.Api.Request
{
    using DingTalk.Api.Response;

    public class OapiGettokenRequest : BaseDingTalkRequest<OapiGettokenResponse>
    {
        public string Appkey { get; set; }
        public string Appsecret { get; set; }

        public override IDictionary<string, string> GetParameters()
        {
            return new Dictionary<string, string> { { "appkey", Appkey }, { "appsecret", Appsecret } };
        }
    }

    public class OapiMessageCorpconversationAsyncsendV2Request : BaseDingTalkRequest<OapiMessageCorpconversationAsyncsendV2Response>
    {
        public long? AgentId { get; set; }
        public string UseridList { get; set; }
        public MsgDomain Msg_ { get; set; }

        public override IDictionary<string, string> GetParameters()
        {
            var snakeCase = new JsonSerializerSettings
            {
                ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() },
            };
            return new Dictionary<string, string>
            {
                { "agent_id", AgentId?.ToString() },
                { "userid_list", UseridList },
                { "msg", JsonConvert.SerializeObject(Msg_, snakeCase) },
            };
        }

        public class MsgDomain
        {
            public string Msgtype { get; set; }
            public MarkdownDomain Markdown { get; set; }
        }

        public class MarkdownDomain
        {
            public string Title { get; set; }
            public string Text { get; set; }
        }
    }
}

namespace DingTalk.Api.Response
{
    public class OapiGettokenResponse : DingTalkResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }

    public class OapiMessageCorpconversationAsyncsendV2Response : DingTalkResponse
    {
        [JsonProperty("task_id")]
        public long TaskId { get; set; }
    }
}
