using ZENDARIX.Project.Utils;

namespace HH.Dingtalk.Core
{
    /// <summary>
    /// 钉钉企业内部应用：取自 appsettings.json 的 DingTalk 节
    /// </summary>
    public class AllCore
    {
        /// <summary>应用的 AgentId</summary>
        public static long agentId = long.Parse(AppSettings.Get("DingTalk.AgentId"));
        /// <summary>应用的 AppKey</summary>
        public static string appKey = AppSettings.Get("DingTalk.AppKey");
        /// <summary>应用的 AppSecret</summary>
        public static string appSecret = AppSettings.Get("DingTalk.AppSecret");
    }
}
