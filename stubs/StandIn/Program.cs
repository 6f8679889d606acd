/*
 * Stand-in server for the outside hosts the jobs call and that cannot be had here: the ICS store
 * and activity service (Ics.cs), AMap geocoding (Amap.cs), the YiDA open API (YiDa.cs) and the
 * DingTalk open API (DingTalk.cs). It is not the real service: it keeps its state in one JSON data file, which it reads on each request
 * and writes back after each change, so a run is seeded and checked through that file. Start one
 * instance for the production hosts and one for the test hosts, each with its own file:
 *   dotnet StandIn.dll --urls http://127.0.0.1:5080 --data production.json
 * appsettings.json (HostMap) points the hosts named in the code at these addresses.
 */
using System;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.Create(args);
DataFile.Path = app.Configuration["data"] ?? throw new ArgumentException("--data <file> is required");
Ics.Map(app);
Amap.Map(app);
YiDa.Map(app);
DingTalk.Map(app);
app.Run();

/// <summary>The data file: every request works on it under one lock.</summary>
static class DataFile
{
    public static string Path;
    private static readonly object gate = new object();
    private static readonly JsonSerializerOptions answerOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    private static readonly JsonSerializerOptions fileOptions = new JsonSerializerOptions(answerOptions) { WriteIndented = true };

    /// <summary>Runs work on the data read from the file, writes the data back, and answers with the work's result as JSON.</summary>
    public static IResult Use(Func<JsonObject, object> work)
    {
        lock (gate)
        {
            JsonObject data = File.Exists(Path) ? JsonNode.Parse(File.ReadAllText(Path))?.AsObject() ?? new JsonObject() : new JsonObject();
            object answer = work(data);
            File.WriteAllText(Path, data.ToJsonString(fileOptions));
            return Results.Json(answer, answerOptions);
        }
    }

    /// <summary>The array under name, created when missing.</summary>
    public static JsonArray List(this JsonObject data, string name)
    {
        if (data[name] is not JsonArray list)
        {
            data[name] = list = new JsonArray();
        }
        return list;
    }
}
