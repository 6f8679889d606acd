/*
 * Seeds persons, departments, one customer, three contacts and eight visits placed around last
 * week, then runs the Ralrolix.GetLastWeekTrace program. It parses the JSON report logged after
 * each 【上周跟踪】 marker, one per person. AssertCounts recomputes the expected month and year figures
 * from the same Visits list, so the seed and the checks share one source. A second fact clears the
 * visits and expects a count of zero and a no-records message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using ZENDARIX.Project.Tools.Week;

namespace SFA.Tests
{
    public class GetLastWeekTraceTests
    {
        /// <summary>
        /// Monday is last week's Monday at midnight, seven days before this week's. Sunday is six
        /// days later, also at midnight, so Sunday-afternoon visits lie after it and the week's end
        /// bound is Sunday.AddDays(1).
        /// </summary>
        private static readonly DateTime Monday = GetWeek.GetThisWeekMonday().Date.AddDays(-7);
        private static readonly DateTime Sunday = Monday.AddDays(6);

        /// <summary>(id, person, time, valid, state, contacts)</summary>
        private static readonly List<(int Id, int Person, DateTime Time, bool Ps, int State, string Contacts)> Visits = new()
        {
            (1, 1, Monday.AddHours(9.5), true, 2, "200，201"),
            (2, 1, Sunday.AddHours(14), true, 0, null),
            (3, 1, Monday.AddDays(2).AddHours(10), false, 2, null),
            (4, 1, Monday.AddDays(-7).AddHours(10), true, 2, null),
            (5, 1, new DateTime(Sunday.Year, 1, 1, 8, 0, 0), true, 0, null),
            (6, 1, Monday.AddDays(7).AddHours(8), true, 2, null),
            (7, 2, Sunday.AddDays(-1).AddHours(16), true, 2, "202,"),
            (8, 3, Monday.AddDays(-7).AddHours(10), true, 2, null),
        };

        [Fact]
        public void Last_weeks_visits_are_logged_per_person()
        {
            Db.Truncate(Db.Sfa, "OR_Person", "OR_PersonExtension", "OR_Department", "BA_SysEnType", "BA_SysArea", "CUS_Customer", "CUS_Contacts",
                "DV_DayVisitRecord", "DV_VisitStage");
            Db.Execute(Db.Sfa, @"
                INSERT INTO OR_Person (Id, PsnNum, Name, CodeDepartment) VALUES (1, 'S001', '业务员甲', 'D01'), (2, 'S002', '业务员乙', 'D02'), (3, 'S003', '业务员丙', 'D01');
                INSERT INTO OR_PersonExtension (IdPerson, PostLevel) VALUES (1, '销售经理'), (2, '销售代表');
                INSERT INTO OR_Department (CodeDepartment, Code, Name) VALUES ('D01', 'D00', '华东销售部'), ('D02', 'D00', '华南销售部');
                INSERT INTO BA_SysEnType (Id, Name, `Describe`) VALUES (50, '客户拜访', '拜访类型');
                INSERT INTO BA_SysArea (Id, Name, LevelType) VALUES (310100, '上海市', 2);
                INSERT INTO CUS_Customer (Id, CusCode, City) VALUES (100, 'C100', 310100);
                INSERT INTO CUS_Contacts (Id, IdCustomer, Name) VALUES (200, 100, '王经理'), (201, 100, '李工'), (202, 100, '赵总');
                INSERT INTO DV_VisitStage (Id, Name) VALUES (60, '需求确认');");
            // The visits cover these cases. Person 1 has two valid visits last week (1 and 2).
            // Visit 3 is invalid, visit 4 falls in the week before, visit 5 falls on January 1 and
            // visit 6 in this week. Person 2 has one Saturday visit, and person 3 has only a visit
            // from two weeks back. Only visit 1 gets an order forecast (12.5); orderAmount is
            // always NULL.
            foreach (var v in Visits)
            {
                Db.Execute(Db.Sfa, @"INSERT INTO DV_DayVisitRecord (Id, IdCreater, Ps, BuId, VisitCustomerId, VisitTime, VisitState, IdVisitType, IdVisitStage,
                    IdContacts, PredictAmount, OrderAmount, VisitResult, VisitSum, Memo) VALUES (@id, @p, @ps, 32, 100, @t, @s, 50, 60, @c, @f, NULL, '无', '总结', '备注')",
                    ("@id", v.Id), ("@p", v.Person), ("@ps", v.Ps), ("@t", v.Time.ToString("yyyy-MM-dd HH:mm")), ("@s", v.State), ("@c", v.Contacts), ("@f", v.Id == 1 ? 12.5m : (decimal?)null));
            }

            // Returns the console output and the log text separately. The count line is checked in
            // the output and the reports in the log.
            var (output, log) = ProgramRunner.Run("Ralrolix.GetLastWeekTrace", "Ralrolix.GetLastWeekTrace");

            Assert.Contains("上周跟踪人数：2", output);
            // Each marked log line carries a JSON object starting at its first '{'. ToDictionary
            // throws on a repeated idCreater, so this also proves there is one report per person.
            var reports = log.Split('\n').Where(l => l.Contains("【上周跟踪】{")).Select(l => JObject.Parse(l.Substring(l.IndexOf('{'))))
                .ToDictionary(r => (int)r["weeklyPlan"]["idCreater"]);
            // Person 3's only visit lies two weeks back, so only persons 1 and 2 are reported,
            // matching the 2 in the count line.
            Assert.Equal(new[] { 1, 2 }, reports.Keys.OrderBy(k => k));

            var plan = reports[1]["weeklyPlan"];
            // The plan number is last Monday as yyyyMMdd followed by the person's PsnNum, e.g.
            // 20240108S001 for a Monday of 2024-01-08.
            Assert.Equal(Monday.ToString("yyyyMMdd") + "S001", (string)plan["number"]);
            Assert.Equal(Monday.ToString("yyyy-MM-dd"), (string)plan["mondayDate"]);
            Assert.Equal(Sunday.ToString("yyyy-MM-dd"), (string)plan["sundayDate"]);
            Assert.Equal(("业务员甲", "销售经理", "华东销售部", 32m), ((string)plan["name"], (string)plan["position"], (string)plan["dept"], (decimal)plan["buId"]));
            // Month figures count from the first of Sunday's month and year figures from January 1
            // of Sunday's year. The year part has no plan-count field, so null skips that check.
            AssertCounts(plan, 1, new DateTime(Sunday.Year, Sunday.Month, 1), "month", "monthPD", "monthRate", "monthPlan");
            AssertCounts(plan, 1, new DateTime(Sunday.Year, 1, 1), "year", "YTDPD", "YTDRate", null);

            var list = reports[1]["planList"];
            // Only visits 1 and 2 are valid and inside last week, and they are expected in time
            // order. Visit 3 (invalid), visit 4 (earlier week) and visit 6 (this week) are left
            // out.
            Assert.Equal(new[] { 1, 2 }, list.Select(r => (int)r["id"]));
            Assert.Equal(("客户拜访", Monday.ToString("yyyy-MM-dd"), "09:30", "上海市"), ((string)list[0]["planType"], (string)list[0]["date"], (string)list[0]["time"], (string)list[0]["city"]));
            // Visit 1's contacts "200，201" use a full-width comma, yet are expected as both names
            // joined by 、. The NULL OrderAmount is expected as 0.
            Assert.Equal(("王经理、李工", "需求确认", 12.5m, 0m), ((string)list[0]["visitor"], (string)list[0]["visitingStage"], (decimal)list[0]["orderForecast"], (decimal)list[0]["orderAmount"]));
            Assert.Equal(("无", "总结", "备注"), ((string)list[0]["plannedDeviation"], (string)list[0]["workSummary"], (string)list[0]["specialMemo"]));
            // Visit 2 has no contacts, so its visitor is an empty string rather than missing.
            Assert.Equal("", (string)list[1]["visitor"]);

            Assert.Equal("100%", (string)reports[2]["weeklyPlan"]["monthRate"]);
            // Person 2's one visit is done, giving 1 of 1 = 100%. Its contact text "202," has a
            // trailing comma and still yields the single name 赵总.
            Assert.Equal("赵总", (string)Assert.Single(reports[2]["planList"])["visitor"]);
        }

        [Fact]
        public void A_week_without_visits_reports_nobody()
        {
            // Only the visits are cleared, so whichever persons are present, none has a visit last
            // week.
            Db.Truncate(Db.Sfa, "DV_DayVisitRecord");

            var (output, log) = ProgramRunner.Run("Ralrolix.GetLastWeekTrace", "Ralrolix.GetLastWeekTrace");

            Assert.Contains("上周跟踪人数：0", output);
            Assert.Contains("没有拜访记录", log);
        }

        /// <summary>Plan: valid visits of the person from the start to Sunday; done: those with state 2; rate: done over plan.</summary>
        private static void AssertCounts(JToken plan, int person, DateTime from, string what, string doneField, string rateField, string planField)
        {
            // The window is inclusive of from and exclusive of the day after Sunday, and only
            // valid visits count. For example, if visits 1, 2, 4 and 5 all fall in the year for
            // person 1, then counted is 4, done is 2 (state 2 on visits 1 and 4), and the rate is
            // 50%.
            var counted = Visits.Where(v => v.Person == person && v.Ps && v.Time >= from && v.Time < Sunday.AddDays(1)).ToList();
            int done = counted.Count(v => v.State == 2);
            // This guards the division below and names the period in the failure message.
            Assert.True(counted.Count > 0, what);
            Assert.Equal(done.ToString(), (string)plan[doneField]);
            // The rate is rounded to two decimals, and "0.##" drops trailing zeros: 2 of 3 gives
            // 66.67% and 1 of 1 gives 100%.
            Assert.Equal(Math.Round(done * 100m / counted.Count, 2).ToString("0.##") + "%", (string)plan[rateField]);
            if (planField != null)
            {
                Assert.Equal(counted.Count.ToString(), (string)plan[planField]);
            }
        }
    }
}
