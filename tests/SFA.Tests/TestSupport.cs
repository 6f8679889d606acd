/*
 * Shared helpers for the end-to-end tests. Db runs raw SQL on the two databases named in
 * appsettings.json. ProgramRunner starts a built program in its output folder and waits for it.
 * StandIn reads and writes the JSON data files of the production and test instances. Tests seed
 * with Db and StandIn, call ProgramRunner.Run, then read the same stores back. Parallel test runs
 * are turned off for the assembly, since every test shares these databases and files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using Xunit;
using ZENDARIX.Project.Utils;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SFA.Tests
{
    /// <summary>The databases of appsettings.json, which the programs use too.</summary>
    public static class Db
    {
        public static string Sfa => AppSettings.Get("ConnectionStrings.DbContext");
        public static string ProCloud => AppSettings.Get("ConnectionStrings.ProCloudDbContext");

        /// <summary>
        /// Opens a fresh connection per call, and the SQL may hold several statements, as Truncate
        /// sends. Null parameter values go in as DBNull, so the column gets SQL NULL.
        /// </summary>
        public static void Execute(string connectionString, string sql, params (string Name, object Value)[] parameters)
        {
            using var connection = new MySqlConnection(connectionString);
            connection.Open();
            using var command = new MySqlCommand(sql, connection);
            foreach (var (name, value) in parameters)
            {
                command.Parameters.AddWithValue(name, value ?? DBNull.Value);
            }
            command.ExecuteNonQuery();
        }

        public static void Truncate(string connectionString, params string[] tables)
        {
            // Example: ("A", "B") becomes TRUNCATE TABLE `A`;TRUNCATE TABLE `B`; in one command.
            Execute(connectionString, string.Concat(tables.Select(t => "TRUNCATE TABLE `" + t + "`;")));
        }

        /// <summary>
        /// Reads the whole result into memory. Each row maps column name to value, with database
        /// NULL turned into null, and ToDictionary throws if two columns share a name.
        /// </summary>
        public static List<Dictionary<string, object>> Rows(string connectionString, string sql)
        {
            using var connection = new MySqlConnection(connectionString);
            connection.Open();
            using var command = new MySqlCommand(sql, connection);
            using var reader = command.ExecuteReader();
            var rows = new List<Dictionary<string, object>>();
            while (reader.Read())
            {
                rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, i => reader.IsDBNull(i) ? null : reader.GetValue(i)));
            }
            return rows;
        }
    }

    /// <summary>Runs a built program from its own output folder, as the scheduler does.</summary>
    public static class ProgramRunner
    {
        /// <summary>
        /// Walks up from the test binary folder to the first folder holding SFA.sln, which all
        /// program folders are resolved from.
        /// </summary>
        public static string Root
        {
            get
            {
                var dir = new DirectoryInfo(AppContext.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "SFA.sln")))
                {
                    dir = dir.Parent;
                }
                return dir.FullName;
            }
        }

        public static string OutputFolder(string folder)
        {
            // Takes the configuration from the test's own build path. A base directory ending in
            // bin/Debug/net10.0/ is trimmed of its separator, and its parent is Debug, so the
            // program runs from the same configuration.
            string configuration = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).Parent.Name;
            return Path.Combine(Root, folder, "bin", configuration, "net10.0");
        }

        /// <summary>Runs the program with a fresh log; returns its console output and what it logged.</summary>
        public static (string Output, string Log) Run(string folder, string assemblyName)
        {
            string output = OutputFolder(folder);
            string logDir = Path.Combine(output, "Log");
            // The Log folder is removed first, so the returned log holds only this run.
            if (Directory.Exists(logDir))
            {
                Directory.Delete(logDir, true);
            }
            var start = new ProcessStartInfo("dotnet", Path.Combine(output, assemblyName + ".dll"))
            {
                WorkingDirectory = output,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using var process = Process.Start(start);
            // Both streams are read to the end before the wait, so the output is complete when the
            // asserts run.
            string stdout = process.StandardOutput.ReadToEnd();
            string stderr = process.StandardError.ReadToEnd();
            // The test fails if the program runs past 120000 ms (two minutes) or exits non-zero,
            // and the message carries stdout and stderr.
            Assert.True(process.WaitForExit(120000), "program did not end");
            Assert.True(process.ExitCode == 0, "exit code " + process.ExitCode + ": " + stdout + stderr);
            // Every file in Log is concatenated, and no Log folder gives an empty log.
            string log = Directory.Exists(logDir) ? string.Concat(Directory.GetFiles(logDir).Select(File.ReadAllText)) : "";
            return (stdout, log);
        }
    }

    /// <summary>The data files of the two stand-in instances that tests/run.sh starts.</summary>
    public static class StandIn
    {
        public const string Production = "production";
        public const string Test = "test";

        /// <summary>
        /// Resolves to tests/.standin/production.json or test.json under the repository root.
        /// </summary>
        private static string File(string instance) => Path.Combine(ProgramRunner.Root, "tests", ".standin", instance + ".json");

        /// <summary>
        /// Replaces the whole file with the JSON of data, so anything not passed is gone.
        /// </summary>
        public static void Seed(string instance, object data) => System.IO.File.WriteAllText(File(instance), JObject.FromObject(data).ToString());

        /// <summary>
        /// Parses the file on every call; changes to the result are not stored until Seed is called
        /// with it.
        /// </summary>
        public static JObject Data(string instance) => JObject.Parse(System.IO.File.ReadAllText(File(instance)));

        /// <summary>The ICS data both instances start from: the login of HttpRequestHelper and one gift with two SKUs.</summary>
        public static object Ics(int stock1 = 10, int stock2 = 5) => new
        {
            users = new[] { new { UserName = "api_user", Password = "YOUR_PASSWORD", UserInfoID = 10000, UserRoleID = 3 } },
            products = new[]
            {
                new
                {
                    // SKU ids 101 and 102 are the ids the tests use for gifts and for Stock
                    // lookups.
                    ProductID = 1, ProductName = "保温杯", IntegralPrice = 120.5, ProductStatus = 1,
                    List_ProductSku = new[]
                    {
                        new { ProductSkuID = 101, SkuName = "红色", StockCount = stock1 },
                        new { ProductSkuID = 102, SkuName = "蓝色", StockCount = stock2 },
                    },
                },
            },
            activityKeys = new[] { "YOUR_APP_SECRET", "YOUR_ICS_API_KEY" },
        };

        /// <summary>The app credentials of appsettings.json.</summary>
        public static object YiDaApp => new { appType = "APP_SFA", systemToken = "YOUR_SYSTEM_TOKEN", userId = "sfa_sync" };

        /// <summary>
        /// Status and approvedResult stay null for plain form instances. Title is what the
        /// promotion tests match sync records by.
        /// </summary>
        public static object Instance(string id, string formUuid, object data, string status = null, string approvedResult = null, string title = "") =>
            new { id, formUuid, title, instanceStatus = status, approvedResult, data = JObject.FromObject(data) };

        /// <summary>The YiDA instances of a form.</summary>
        public static List<JToken> Instances(string instance, string formUuid) =>
            Data(instance)["yidaInstances"].Where(i => (string)i["formUuid"] == formUuid).ToList();

        /// <summary>
        /// Searches every product's SKUs; First throws if the id is not present.
        /// </summary>
        public static int Stock(string instance, long skuId) =>
            (int)Data(instance).SelectTokens("products[*].List_ProductSku[*]").First(s => (long)s["ProductSkuID"] == skuId)["StockCount"];
    }
}
