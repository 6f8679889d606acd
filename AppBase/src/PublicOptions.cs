/*
 * Wraps the Yida open form API in static calls that build a form-encoded POST, send it and return
 * either the raw JSON text or a success flag. Every request goes through Post. Post adds appType,
 * systemToken and userId from the YiDA settings, passes the URL through AppSettings.MapHost and
 * drops parameters whose value is null. Form searches return one page exactly as received.
 * Approval searches instead loop over each requested status and every page until a page comes back
 * empty, and merge all rows into one JSON object. Add and Update serialize a field-id-to-value
 * dictionary into the form data JSON parameter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using ZENDARIX.Project.Utils;

namespace AppBase
{
    /// <summary>
    /// 宜搭开放接口：表单实例的查询、新增、更新、删除，审批实例的查询与终止。
    /// 地址与应用凭证（appType、systemToken、userId）取自 appsettings.json 的 YiDA 节。
    /// </summary>
    public class PublicOptions
    {
        /// <summary>
        /// 查询表单实例（分页）
        /// </summary>
        public static string GetListDetails(string formId, string pageIndex, string pageSize)
        {
            // Passes an empty condition dictionary, which serializes as {}, so the search has no
            // filter.
            return GetListDetails(formId, new Dictionary<string, object>(), pageIndex, pageSize);
        }

        /// <summary>
        /// 按字段值查询表单实例（分页），返回 {success, result: {data: [{formInstId, formData}], totalCount, currentPage}}
        /// </summary>
        public static string GetListDetails(string formId, Dictionary<string, object> conditions, string pageIndex, string pageSize)
        {
            // Conditions are serialized to a JSON object keyed by field id. pageIndex and pageSize
            // are sent as given, so the caller has to page through the results itself.
            return Post("/yida_vpc/form/searchFormDatas.json", new Dictionary<string, string>
            {
                { "formUuid", formId },
                { "searchFieldJson", JsonConvert.SerializeObject(conditions) },
                { "currentPage", pageIndex },
                { "pageSize", pageSize },
            });
        }

        /// <summary>
        /// 审批中的审批实例
        /// </summary>
        public static string GetListDetails_ProcessToRunning(string formId, Dictionary<string, object> conditions)
        {
            // The null approvedResult is dropped by Post, so running instances are fetched
            // whatever their result.
            return GetProcessInstances(formId, conditions, ("RUNNING", null));
        }

        /// <summary>
        /// 被拒绝或已终止的审批实例
        /// </summary>
        public static string GetListDetails_ProcessToRefuse(string formId, Dictionary<string, object> conditions)
        {
            // Two status passes are merged into one list: completed instances whose result is
            // refuse, then terminated instances of any result.
            return GetProcessInstances(formId, conditions, ("COMPLETED", "refuse"), ("TERMINATED", null));
        }

        /// <summary>
        /// 已完成并同意的审批实例
        /// </summary>
        public static string GetListDetails_Process_AMP(string formId, Dictionary<string, object> conditions)
        {
            return GetProcessInstances(formId, conditions, ("COMPLETED", "agree"));
        }

        /// <summary>
        /// 终止审批实例，返回 {success, errorMsg}
        /// </summary>
        public static string TerminateProcess(string processInstanceId)
        {
            // Returns the raw response text, and the caller parses success itself.
            return Post("/yida_vpc/process/terminateInstance.json", new Dictionary<string, string> { { "processInstanceId", processInstanceId } });
        }

        /// <summary>
        /// 新增表单实例，返回实例Id，失败返回空字符串
        /// </summary>
        public static string Add(string formId, Dictionary<string, string> values)
        {
            // Parse runs on the raw body, so an empty or non-JSON response throws here instead of
            // returning the empty string.
            JObject result = JObject.Parse(Post("/yida_vpc/form/saveFormData.json", new Dictionary<string, string>
            {
                { "formUuid", formId },
                { "formDataJson", JsonConvert.SerializeObject(values) },
            }));
            // Only an explicit success of true counts. A missing or false flag yields "", and
            // callers treat that as a failed insert.
            return (bool?)result["success"] == true ? (string)result["result"] : "";
        }

        /// <summary>
        /// 更新表单或审批实例的字段
        /// </summary>
        public static bool Update(string instanceId, Dictionary<string, string> values)
        {
            // Post drops null values, so a null instanceId sends no formInstId at all.
            return Succeeded(Post("/yida_vpc/form/updateFormData.json", new Dictionary<string, string>
            {
                { "formInstId", instanceId },
                { "updateFormDataJson", JsonConvert.SerializeObject(values) },
            }));
        }

        /// <summary>
        /// 删除表单实例
        /// </summary>
        public static bool Delete(string instanceId)
        {
            return Succeeded(Post("/yida_vpc/form/deleteFormData.json", new Dictionary<string, string> { { "formInstId", instanceId } }));
        }

        /// <summary>
        /// 按状态（与审批结果）取全部审批实例，逐页读到空页为止，
        /// 返回 {success, result: {data: [{processInstanceId, title, instanceStatus, approvedResult, data}]}}
        /// </summary>
        private static string GetProcessInstances(string formId, Dictionary<string, object> conditions, params (string status, string approvedResult)[] states)
        {
            // Rows from every status and every page are collected here in the order they are
            // fetched.
            JArray all = new JArray();
            // Success is ANDed over every page request. One failed page makes the merged result
            // report false, but the rows gathered so far are kept.
            bool success = true;
            foreach (var (status, approvedResult) in states)
            {
                // There is no upper bound on pages. The loop ends only when a page has no data
                // array or an empty one, and a failed response counts as that.
                for (int page = 1; ; page++)
                {
                    JObject result = JObject.Parse(Post("/yida_vpc/process/getInstances.json", new Dictionary<string, string>
                    {
                        { "formUuid", formId },
                        { "searchFieldJson", JsonConvert.SerializeObject(conditions) },
                        { "instanceStatus", status },
                        { "approvedResult", approvedResult },
                        { "currentPage", page.ToString() },
                        { "pageSize", AllCore.pageSize },
                    }));
                    success &= (bool?)result["success"] == true;
                    // The ?. and the as-cast turn a missing result, or data that is not an array,
                    // into null instead of throwing.
                    JArray data = result["result"]?["data"] as JArray;
                    if (data == null || data.Count == 0)
                    {
                        break;
                    }
                    foreach (JToken item in data)
                    {
                        all.Add(item);
                    }
                }
            }
            // Only success and data are returned. Paging fields such as totalCount are not carried
            // over.
            return new JObject { ["success"] = success, ["result"] = new JObject { ["data"] = all } }.ToString();
        }

        private static bool Succeeded(string json)
        {
            // Uses the same test as Add: only an explicit true counts as success.
            return (bool?)JObject.Parse(json)["success"] == true;
        }

        /// <summary>
        /// 带应用凭证的表单请求
        /// </summary>
        private static string Post(string path, Dictionary<string, string> parameters)
        {
            // Trailing slashes on the configured host are trimmed, so host plus path is joined by
            // a single slash.
            var client = new RestClient(AppSettings.MapHost(AppSettings.Get("YiDA.Host").TrimEnd('/') + path));
            // Waits for the response with no time limit.
            client.Timeout = Timeout.Infinite;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            // The three credential parameters are added to every request, ahead of the caller's
            // own parameters.
            request.AddParameter("appType", AppSettings.Get("YiDA.AppType"));
            request.AddParameter("systemToken", AppSettings.Get("YiDA.SystemToken"));
            request.AddParameter("userId", AppSettings.Get("YiDA.UserId"));
            // Skipping null values is how optional parameters such as approvedResult are left out.
            // Empty strings are still sent.
            foreach (var parameter in parameters.Where(p => p.Value != null))
            {
                request.AddParameter(parameter.Key, parameter.Value);
            }
            IRestResponse response = client.Execute(request);
            // Only the body text is returned, and the HTTP status is not checked. A failed call
            // therefore shows up as a parse failure in the methods that parse the result.
            return response.Content;
        }
    }
}
