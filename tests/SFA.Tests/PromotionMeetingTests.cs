/*
 * Runs the two promotion-meeting sync programs end to end against seeded ICS and YiDA data, then
 * checks stock, sync records and instance flags. Each test empties the record table and rewrites
 * the production and test data files through Seed. It then runs the built program once with
 * ProgramRunner and reads the files and the database back. Running approvals are expected either
 * to freeze their gifts or to be terminated with a notice. Refused or terminated approvals are
 * expected to return frozen stock, and agreed ones to become activities. Theories run once per
 * form, so the same asserts hold for both sets of field ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppBase;
using Newtonsoft.Json.Linq;
using Xunit;
using ZENDARIX.Project.Utils.UnixTimeStamp;

namespace SFA.Tests
{
    /// <summary>
    /// UploadPromotionMeetingToICS (HT form) and UpPromotionMeetingToICS_NoSales (non-sales form,
    /// which also freezes on and posts to the ICS test hosts) run the same flow on forms whose
    /// field ids differ.
    /// </summary>
    public class PromotionMeetingTests
    {
        /// <summary>
        /// Holds the field ids that differ between the two forms, which Approval reads when it
        /// builds form data. AlsoTestHost decides whether the asserts also expect changes on the
        /// test instance.
        /// </summary>
        public class Form
        {
            public string Folder, Assembly, FormId, CodeField, DateField, SkuA, NameA, SkuB, NameB, NoticeTitle;
            /// <summary>
            /// When false, the asserts expect the test instance to stay at its seeded 20 per SKU
            /// and to hold no new activity.
            /// </summary>
            public bool AlsoTestHost;
        }

        public static readonly Form HT = new Form
        {
            Folder = "Ralrolix.UploadPromotionMeetingToICS", Assembly = "Ralrolix.UploadPromotionMeetingToICS", FormId = AllCore.formid_PMHTFormId,
            CodeField = "textField_l0kq7jzv", DateField = "cascadeDateField_l0j5k7nh", SkuA = "textField_kxeghci1", NameA = "textField_l0nblj6f",
            SkuB = "textField_l062vj46", NameB = "textField_l0nblj6e", NoticeTitle = "库存不足通知",
        };

        /// <summary>
        /// Only this form sets AlsoTestHost, so only its runs are expected to change the test
        /// instance.
        /// </summary>
        public static readonly Form NoSales = new Form
        {
            Folder = "Ralrolix.UpPromotionMeetingToICS_NoSales", Assembly = "Ralrolix.UpPromotionMeetingToICS_NoSales", FormId = AllCore.formid_PMFormId_NoSales,
            CodeField = "textField_l0kqak3l", DateField = "cascadeDateField_l0j5rue3", SkuA = "selectField_l07w4czr_id", NameA = "textField_l0ndxogv",
            SkuB = "selectField_l062vj45_id", NameB = "textField_l0ndxogw", NoticeTitle = "SAS提醒", AlsoTestHost = true,
        };

        /// <summary>
        /// Theory data is passed by name, and Of turns each name back into its Form.
        /// </summary>
        public static IEnumerable<object[]> Forms => new[] { new object[] { "HT" }, new object[] { "NoSales" } };

        /// <summary>
        /// Any name other than HT yields NoSales.
        /// </summary>
        private static Form Of(string name) => name == "HT" ? HT : NoSales;

        /// <summary>
        /// Meeting start used for the date range and the schedule row. The activity test expects
        /// EstimatedStart, EstimatedEnd and RecordDate to come back as this time, this time plus
        /// three hours and this time plus one hour.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 12, 20, 9, 0, 0);

        /// <summary>An approval's form data: the first gift in the first gift table, the others in the second.</summary>
        private static JObject Approval(Form form, string code, string giveOut, params (int sku, string name, int count)[] gifts)
        {
            // Dates are stored as the string of ConvertDateTimeInt's millisecond timestamp, the
            // unit UtilsTests shows it round-trips in.
            string Time(DateTime time) => UnixTimeStampCore.ConvertDateTimeInt(time).ToString();
            // The code feeds the activity name, the notice recipient dd-code and the ActCode.
            // Every flag starts at 否, so the approval reads as not yet frozen, returned or synced.
            // Example: gifts (101,3),(102,2) put SKU 101 in the first table and 102 in the second,
            // with SKUs as strings and counts as numbers.
            return JObject.FromObject(new Dictionary<string, object>
            {
                { form.CodeField, code },
                { "textField_kse0wt9j", "活动" + code },
                { "numberField_ksqvywap", 30 },
                { "addressField_kv6bmdvk", "{\"address\":\"世纪大道100号\",\"regionText\":[{\"zh_CN\":\"上海市\"},{\"zh_CN\":\"上海市\"},{\"zh_CN\":\"浦东新区\"}]}" },
                { form.DateField, new[] { Time(Start), Time(Start.AddHours(3)) } },
                { "addressField_l0qcvpkg", "{\"address\":\"中山路1号\",\"regionText\":[{\"zh_CN\":\"江苏省\"},{\"zh_CN\":\"南京市\"}]}" },
                { "textField_l0qcvpko", "收货人" },
                { "textField_l0qcvpkp", "13900000000" },
                { "textField_kv09yuhm", "dd-" + code },
                { "selectField_kw0ctaq6", "手机" },
                { "selectField_kw0d0xd2", "外部活动" },
                { "selectField_kvzzsasx", giveOut },
                { "tableField_ksodbx1i", gifts.Take(1).Select(g => new Dictionary<string, object> { { form.SkuA, g.sku.ToString() }, { form.NameA, g.name }, { "numberField_ksodbx1e", g.count } }) },
                { "tableField_kzzb56bv", gifts.Skip(1).Select(g => new Dictionary<string, object> { { form.SkuB, g.sku.ToString() }, { form.NameB, g.name }, { "numberField_kzzb56bt", g.count } }) },
                { "tableField_ksoezjr8", new[] { new { dateField_kv6bmdvo = Time(Start.AddHours(1)), textField_ksoezjra = "产品介绍", textField_ksoezjr9 = "讲师甲" } } },
                { AllCore.field_Dongjie, "否" },
                { AllCore.field_Return, "否" },
                { AllCore.field_PMisSync, "否" },
            });
        }

        /// <summary>
        /// Overwrites both data files. Production gets the login and the two SKUs at stock1 and
        /// stock2, plus the app credentials, the approvals, any existing activities and the notice
        /// credentials. The test instance always gets 20 of each SKU. Because the files are
        /// rewritten whole, nothing from an earlier test survives.
        /// </summary>
        private static void Seed(Form form, object[] approvals, object[] activities = null, int stock1 = 10, int stock2 = 5)
        {
            var production = JObject.FromObject(StandIn.Ics(stock1, stock2));
            production["yida"] = JObject.FromObject(StandIn.YiDaApp);
            production["yidaInstances"] = JArray.FromObject(approvals);
            production["activities"] = JArray.FromObject(activities ?? new object[0]);
            production["dingtalk"] = JObject.FromObject(new { appKey = "YOUR_DINGTALK_APP_KEY", appSecret = "YOUR_DINGTALK_APP_SECRET", agentId = 1000001 });
            StandIn.Seed(StandIn.Production, production);
            StandIn.Seed(StandIn.Test, StandIn.Ics(20, 20));
        }

        /// <summary>
        /// Inserts a sync record with IsDongjie fixed at 1, standing for a freeze done earlier. A
        /// null isReturn reaches the table as SQL NULL through Db.Execute.
        /// </summary>
        private static void Record(string title, string name, int sku, int count, bool? isReturn = null) =>
            Db.Execute(Db.Sfa, "INSERT INTO YD_SyncPromotionMeetingRecord (Title, PresentSkuId, PresentName, PresentCount, IsDongjie, IsReturn) VALUES (@t, @s, @n, @c, 1, @r)",
                ("@t", title), ("@s", sku.ToString()), ("@n", name), ("@c", count), ("@r", isReturn));

        /// <summary>
        /// Rows are matched by instance title, not by id, and are filtered in memory in insertion
        /// order.
        /// </summary>
        private static List<Dictionary<string, object>> Records(string title) =>
            Db.Rows(Db.Sfa, "SELECT * FROM YD_SyncPromotionMeetingRecord ORDER BY Id").Where(r => (string)r["Title"] == title).ToList();

        /// <summary>
        /// Re-reads the production file on each call, so it sees what the program wrote. Single
        /// fails if the id is absent or repeated.
        /// </summary>
        private static JToken Instance(string id) => StandIn.Data(StandIn.Production)["yidaInstances"].Single(i => (string)i["id"] == id);

        [Theory]
        [MemberData(nameof(Forms))]
        public void Running_approvals_freeze_their_gifts_or_are_terminated(string formName)
        {
            Form form = Of(formName);
            Db.Truncate(Db.Sfa, "YD_SyncPromotionMeetingRecord");
            // P-A fits the stock. P-B asks for 100 of SKU 102, more than the 5 seeded. P-F is
            // marked 不发放, so it should be recorded without a freeze.
            Seed(form, new[]
            {
                StandIn.Instance("P-A", form.FormId, Approval(form, "DGH001", "快递寄送", (101, "保温杯红", 3), (102, "保温杯蓝", 2)), "RUNNING", null, "申请A"),
                StandIn.Instance("P-B", form.FormId, Approval(form, "DGH002", "快递寄送", (102, "保温杯蓝", 100)), "RUNNING", null, "申请B"),
                StandIn.Instance("P-F", form.FormId, Approval(form, "DGH003", "不发放", (101, "保温杯红", 1)), "RUNNING", null, "申请F"),
            });

            ProgramRunner.Run(form.Folder, form.Assembly);

            // 10 - 3 for P-A; the single cup of SKU 101 asked for by P-F is not taken.
            Assert.Equal(7, StandIn.Stock(StandIn.Production, 101));
            // 5 - 2 for P-A; P-B's 100 is not deducted.
            Assert.Equal(3, StandIn.Stock(StandIn.Production, 102));
            Assert.All(Records("申请A"), r => Assert.Equal(true, r["IsDongjie"]));
            // One record per gift, with the first-table gift written before the second-table gift.
            Assert.Equal(new[] { "保温杯红", "保温杯蓝" }, Records("申请A").Select(r => (string)r["PresentName"]));
            Assert.Equal("是", (string)Instance("P-A")["data"][AllCore.field_Dongjie]);

            // A refused freeze still leaves exactly one record, with IsDongjie false and a memo.
            var refused = Assert.Single(Records("申请B"));
            Assert.Equal(false, refused["IsDongjie"]);
            Assert.Contains("库存不足", (string)refused["NoDongjieMemo"]);
            Assert.Equal("TERMINATED", (string)Instance("P-B")["instanceStatus"]);
            Assert.Equal("否", (string)Instance("P-B")["data"][AllCore.field_Dongjie]);
            // Only P-B sends a notice, to the dd-DGH002 value from textField_kv09yuhm, under the
            // form's own title.
            var notice = Assert.Single(StandIn.Data(StandIn.Production)["dingtalkMessages"]);
            Assert.Equal("dd-DGH002", (string)notice["userid_list"]);
            Assert.Equal(form.NoticeTitle, (string)notice["msg"]["markdown"]["title"]);
            Assert.Contains("DGH002", (string)notice["msg"]["markdown"]["text"]);

            var none = Assert.Single(Records("申请F"));
            Assert.Equal("不发放", none["NoDongjieMemo"]);
            // The not-issued record holds an empty string, not null, as its gift name.
            Assert.Equal("", none["PresentName"]);

            // The test instance starts at 20. With AlsoTestHost it loses P-A's 3 and 2 as
            // production does, leaving 17 and 18.
            Assert.Equal(form.AlsoTestHost ? 17 : 20, StandIn.Stock(StandIn.Test, 101));
            Assert.Equal(form.AlsoTestHost ? 18 : 20, StandIn.Stock(StandIn.Test, 102));
        }

        [Theory]
        [MemberData(nameof(Forms))]
        public void A_failed_ics_login_freezes_and_terminates_nothing(string formName)
        {
            Form form = Of(formName);
            Db.Truncate(Db.Sfa, "YD_SyncPromotionMeetingRecord");
            Seed(form, new[] { StandIn.Instance("P-A", form.FormId, Approval(form, "DGH001", "快递寄送", (101, "保温杯红", 3)), "RUNNING", null, "申请A") });
            var production = StandIn.Data(StandIn.Production);
            // Removing every ICS user makes the login fail. Data returns a parsed snapshot, so the
            // change only counts once Seed writes it back.
            production["users"] = new JArray();
            StandIn.Seed(StandIn.Production, production);

            ProgramRunner.Run(form.Folder, form.Assembly);

            // Stock stays at the seeded 10, there is no record, the status stays RUNNING and there
            // is no dingtalkMessages key at all: nothing in the run takes effect.
            Assert.Equal(10, StandIn.Stock(StandIn.Production, 101));
            Assert.Empty(Records("申请A"));
            Assert.Equal("RUNNING", (string)Instance("P-A")["instanceStatus"]);
            Assert.Null(StandIn.Data(StandIn.Production)["dingtalkMessages"]);
        }

        [Fact]
        public void A_bad_approval_does_not_stop_the_ones_after_it()
        {
            Form form = HT;
            Db.Truncate(Db.Sfa, "YD_SyncPromotionMeetingRecord");
            // P-X has an empty SKU in its only gift row.
            var noSku = Approval(form, "DGH020", "快递寄送", (101, "保温杯红", 1));
            noSku["tableField_ksodbx1i"][0][form.SkuA] = "";
            // P-Y is already frozen and agreed but has no meeting address. It is expected to
            // produce no activity.
            var noAddress = Approval(form, "DGH021", "快递寄送", (101, "保温杯红", 1));
            noAddress.Remove("addressField_kv6bmdvk");
            noAddress[AllCore.field_Dongjie] = "是";
            // P-D is a complete frozen, agreed approval placed after P-Y.
            var agreed = Approval(form, "DGH022", "快递寄送", (101, "保温杯红", 1));
            agreed[AllCore.field_Dongjie] = "是";
            Seed(form, new[]
            {
                StandIn.Instance("P-X", form.FormId, noSku, "RUNNING", null, "申请X"),
                StandIn.Instance("P-A", form.FormId, Approval(form, "DGH001", "快递寄送", (101, "保温杯红", 3)), "RUNNING", null, "申请A"),
                StandIn.Instance("P-Y", form.FormId, noAddress, "COMPLETED", "agree", "申请Y"),
                StandIn.Instance("P-D", form.FormId, agreed, "COMPLETED", "agree", "申请D"),
            });

            ProgramRunner.Run(form.Folder, form.Assembly);

            // Only P-A's 3 are frozen (10 - 3 = 7); P-X before it neither blocks it nor is
            // terminated.
            Assert.Equal(7, StandIn.Stock(StandIn.Production, 101));
            Assert.Equal("是", (string)Instance("P-A")["data"][AllCore.field_Dongjie]);
            Assert.Equal("RUNNING", (string)Instance("P-X")["instanceStatus"]);
            // DGH022 is the only activity, so P-Y's failure did not stop P-D behind it.
            Assert.Equal("DGH022", (string)Assert.Single(StandIn.Data(StandIn.Production)["activities"])["ActCode"]);
        }

        [Theory]
        [MemberData(nameof(Forms))]
        public void Refused_approvals_restore_stock_and_agreed_ones_become_activities(string formName)
        {
            Form form = Of(formName);
            Db.Truncate(Db.Sfa, "YD_SyncPromotionMeetingRecord");
            // Already frozen and agreed, so this one is expected to become the new activity.
            var agreed = Approval(form, "DGH010", "快递寄送", (101, "保温杯红", 3));
            agreed[AllCore.field_Dongjie] = "是";
            // P-C (refused) and P-T (terminated) must give back their frozen gifts. P-D is agreed.
            // P-E is agreed, but its code DGH013 is already among the seeded activities. Stock
            // starts at 3 for each SKU.
            Seed(form, new[]
            {
                StandIn.Instance("P-C", form.FormId, Approval(form, "DGH011", "快递寄送", (101, "保温杯红", 4), (102, "保温杯蓝", 1)), "COMPLETED", "refuse", "申请C"),
                StandIn.Instance("P-T", form.FormId, Approval(form, "DGH012", "快递寄送", (102, "保温杯蓝", 1)), "TERMINATED", null, "申请T"),
                StandIn.Instance("P-D", form.FormId, agreed, "COMPLETED", "agree", "申请D"),
                StandIn.Instance("P-E", form.FormId, Approval(form, "DGH013", "现场发放", (102, "保温杯蓝", 1)), "COMPLETED", "agree", "申请E"),
            }, new[] { new { ActCode = "DGH013", ActName = "已建活动" } }, stock1: 3, stock2: 3);
            // These rows stand for the earlier freezes; the program marks returns and sync state
            // on them.
            Record("申请C", "保温杯红", 101, 4);
            Record("申请C", "保温杯蓝", 102, 1);
            Record("申请T", "保温杯蓝", 102, 1);
            Record("申请D", "保温杯红", 101, 3);
            Record("申请E", "保温杯蓝", 102, 1);

            ProgramRunner.Run(form.Folder, form.Assembly);

            // 3 + 4 from P-C = 7; P-D's 3 stay frozen.
            Assert.Equal(7, StandIn.Stock(StandIn.Production, 101));
            // 3 + 1 from P-C + 1 from P-T = 5.
            Assert.Equal(5, StandIn.Stock(StandIn.Production, 102));
            Assert.All(Records("申请C").Concat(Records("申请T")), r => Assert.Equal(true, r["IsReturn"]));
            Assert.Equal("是", (string)Instance("P-C")["data"][AllCore.field_Return]);
            Assert.Equal("是", (string)Instance("P-T")["data"][AllCore.field_Return]);

            // Every field comes from the data Approval built. The name is from textField_kse0wt9j,
            // and the address and area are the first address value's address and last regionText
            // entry. The dates come from the date range, the one gift from the first table, and
            // the schedule row from tableField_ksoezjr8.
            var activity = StandIn.Data(StandIn.Production)["activities"].Single(a => (string)a["ActCode"] == "DGH010");
            Assert.Equal("活动DGH010", (string)activity["ActName"]);
            Assert.Equal("世纪大道100号", (string)activity["ActAddress"]);
            Assert.Equal("浦东新区", (string)activity["ActArea"]);
            Assert.Equal(Start, (DateTime)activity["EstimatedStart"]);
            Assert.Equal(Start.AddHours(3), (DateTime)activity["EstimatedEnd"]);
            Assert.Equal(2, (int)activity["ActJoinType"]);
            Assert.Equal(3, (int)activity["ActGiftSendTypeId"]);
            var gift = Assert.Single(activity["ActivityGifts"]);
            Assert.Equal(("保温杯红", "101", 3), ((string)gift["GiftName"], (string)gift["GiftCode"], (int)gift["GiftCount"]));
            var schedule = Assert.Single(activity["ActDateRecords"]);
            Assert.Equal(Start.AddHours(1), (DateTime)schedule["RecordDate"]);
            Assert.Equal("讲师甲", (string)schedule["Speaker"]);
            // RevCity is the second regionText entry of the delivery address, and RevUserName
            // comes from textField_l0qcvpko.
            Assert.Equal("南京市", (string)activity["AddressInfo"]["RevCity"]);
            Assert.Equal("收货人", (string)activity["AddressInfo"]["RevUserName"]);
            Assert.Equal(true, Assert.Single(Records("申请D"))["IsSync"]);
            Assert.Equal("是", (string)Instance("P-D")["data"][AllCore.field_PMisSync]);

            // A code that already exists still counts as synced, with a memo, and the approval is
            // flagged like a new one.
            var existing = Assert.Single(Records("申请E"));
            Assert.Equal(true, existing["IsSync"]);
            Assert.Contains("编号已经存在", (string)existing["NoSyncMemo"]);
            Assert.Equal("是", (string)Instance("P-E")["data"][AllCore.field_PMisSync]);

            // Ics seeds no activities key, so the key stays absent unless the program writes one;
            // the ?. turns that case into null.
            var onTestHost = StandIn.Data(StandIn.Test)["activities"]?.SingleOrDefault(a => (string)a["ActCode"] == "DGH010");
            Assert.Equal(form.AlsoTestHost, onTestHost != null);
            if (form.AlsoTestHost)
            {
                Assert.Equal(1, (int)onTestHost["IsFrozenSuccess"]);
            }
        }
    }
}
