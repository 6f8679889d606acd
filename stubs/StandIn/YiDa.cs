/*
 * Stand-in for the YiDA open API that AppBase.PublicOptions calls. Data file:
 *   yida:          {appType, systemToken, userId}  the app credentials it accepts
 *   yidaInstances: [{id, formUuid, title, data: {field id: value}}], approvals also with
 *                  instanceStatus (RUNNING, COMPLETED, TERMINATED) and approvedResult (agree, refuse)
 * Searches match the form and every field of searchFieldJson by equality, and page with
 * currentPage (from 1) and pageSize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

static class YiDa
{
    public static void Map(WebApplication app)
    {
        app.MapPost("/yida_vpc/form/searchFormDatas.json", (HttpRequest request) => Use(request, (data, form) =>
        {
            var (page, totalCount, currentPage) = Search(data, form, instance => true);
            return new { success = true, result = new { data = page.Select(i => new { formInstId = (string)i["id"], formData = i["data"]?.DeepClone() }), totalCount, currentPage } };
        }));

        app.MapPost("/yida_vpc/process/getInstances.json", (HttpRequest request) => Use(request, (data, form) =>
        {
            var (page, totalCount, currentPage) = Search(data, form, instance => (string)instance["instanceStatus"] == form["instanceStatus"]
                && (string.IsNullOrEmpty(form["approvedResult"]) || (string)instance["approvedResult"] == form["approvedResult"]));
            return new
            {
                success = true,
                result = new
                {
                    data = page.Select(i => new
                    {
                        processInstanceId = (string)i["id"],
                        title = (string)i["title"],
                        instanceStatus = (string)i["instanceStatus"],
                        approvedResult = (string)i["approvedResult"],
                        data = i["data"]?.DeepClone(),
                    }),
                    totalCount,
                    currentPage,
                },
            };
        }));

        app.MapPost("/yida_vpc/form/saveFormData.json", (HttpRequest request) => Use(request, (data, form) =>
        {
            string id = "FINST-" + Guid.NewGuid().ToString("N").ToUpper();
            data.List("yidaInstances").Add(new JsonObject
            {
                ["id"] = id,
                ["formUuid"] = form["formUuid"].ToString(),
                ["title"] = "",
                ["data"] = JsonNode.Parse(form["formDataJson"].ToString()),
            });
            return new { success = true, result = id };
        }));

        app.MapPost("/yida_vpc/form/updateFormData.json", (HttpRequest request) => Use(request, (data, form) =>
        {
            var instance = Find(data, form["formInstId"]);
            if (instance == null)
            {
                return NotFound(form["formInstId"]);
            }
            foreach (var field in JsonNode.Parse(form["updateFormDataJson"].ToString()).AsObject())
            {
                instance["data"][field.Key] = field.Value?.DeepClone();
            }
            return new { success = true, errorMsg = "" };
        }));

        app.MapPost("/yida_vpc/form/deleteFormData.json", (HttpRequest request) => Use(request, (data, form) =>
        {
            var instance = Find(data, form["formInstId"]);
            if (instance == null)
            {
                return NotFound(form["formInstId"]);
            }
            data.List("yidaInstances").Remove(instance);
            return new { success = true, errorMsg = "" };
        }));

        app.MapPost("/yida_vpc/process/terminateInstance.json", (HttpRequest request) => Use(request, (data, form) =>
        {
            var instance = Find(data, form["processInstanceId"]);
            if (instance == null)
            {
                return NotFound(form["processInstanceId"]);
            }
            if ((string)instance["instanceStatus"] != "RUNNING")
            {
                return new { success = false, errorMsg = "实例不在审批中：" + (string)instance["instanceStatus"] };
            }
            instance["instanceStatus"] = "TERMINATED";
            return new { success = true, errorMsg = "" };
        }));
    }

    /// <summary>Checks the app credentials of the form, then runs work on the data.</summary>
    private static IResult Use(HttpRequest request, Func<JsonObject, IFormCollection, object> work)
    {
        var form = request.Form;
        return DataFile.Use(data =>
        {
            var app = data["yida"];
            if (app == null || (string)app["appType"] != form["appType"] || (string)app["systemToken"] != form["systemToken"] || (string)app["userId"] != form["userId"])
            {
                return new { success = false, errorMsg = "应用凭证无效" };
            }
            return work(data, form);
        });
    }

    private static (List<JsonNode> page, int totalCount, int currentPage) Search(JsonObject data, IFormCollection form, Func<JsonNode, bool> filter)
    {
        var conditions = JsonNode.Parse(form["searchFieldJson"].ToString() is { Length: > 0 } json ? json : "{}").AsObject();
        var found = data.List("yidaInstances").Where(i => (string)i["formUuid"] == form["formUuid"] && filter(i)
            && conditions.All(c => i["data"]?[c.Key]?.ToString() == c.Value?.ToString())).ToList();
        int currentPage = int.Parse(form["currentPage"]);
        int pageSize = int.Parse(form["pageSize"]);
        return (found.Skip((currentPage - 1) * pageSize).Take(pageSize).ToList(), found.Count, currentPage);
    }

    private static JsonNode Find(JsonObject data, string id)
    {
        return data.List("yidaInstances").FirstOrDefault(i => (string)i["id"] == id);
    }

    private static object NotFound(string id)
    {
        return new { success = false, errorMsg = "实例不存在：" + id };
    }
}
