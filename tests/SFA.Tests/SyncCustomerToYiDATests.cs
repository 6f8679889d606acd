/*
 * Checks the customer sync end to end: customer and contact rows seeded in the SFA database must
 * end up in three YiDA customer forms and a contact form held in the production data file. A
 * second class calls the YiDA client directly to cover paging, refused writes and termination of a
 * finished process. Every test rewrites the production file before it runs, so no state carries
 * between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppBase;
using Newtonsoft.Json.Linq;
using Xunit;

namespace SFA.Tests
{
    public class SyncCustomerToYiDATests
    {
        /// <summary>
        /// Contact instances are told apart by their seeded ids, because contact data holds no
        /// customer code.
        /// </summary>
        private const string ContactForm = "FORM-SFA-CONTACT";

        /// <summary>
        /// Only code and name are seeded, so any other field asserted later must have been written
        /// by the sync.
        /// </summary>
        private static Dictionary<string, string> Customer(string code, string name) =>
            new Dictionary<string, string> { { AllCore.field_custCode, code }, { AllCore.field_custName, name } };

        [Fact]
        public void Customers_and_their_contacts_are_synced_to_YiDA()
        {
            // Empties every table the sync reads, so the ids below are the only rows.
            Db.Truncate(Db.Sfa, "BA_SysEnType", "BA_SysArea", "OR_Person", "AC_SysRoles", "CUS_Customer", "CUS_Contacts");
            // CustomerTypeId 1, 2 and 3 land on the distribution, channel and terminal forms. Rows
            // with IsSyncYida NULL or 0 and no instance are new, while rows with 1 already have an
            // instance and carry a changed name. C3 has IsSyncYida 0 yet already has an instance.
            // Status 0 rows are expected to show 停用, and channel rows name customer 101 as their
            // distributor.
            Db.Execute(Db.Sfa, @"
                INSERT INTO BA_SysEnType (Id, Name, `Describe`) VALUES (1, '分销/直供', '客户类型'), (2, '渠道', '客户类型'), (3, '终端', '客户类型'),
                    (4, '华东', '区域'), (5, '民营', '客户性质');
                INSERT INTO BA_SysArea (Id, Name, LevelType) VALUES (310000, '上海', 1), (310100, '上海市', 2);
                INSERT INTO OR_Person (Id, PsnNum, Name) VALUES (2, 'S002', '业务员乙');
                INSERT INTO AC_SysRoles (Id, Name) VALUES (32, 'HT');
                INSERT INTO CUS_Customer (Id, CustomerTypeId, CusCode, CompanyName, Province, City, SalesRepresentativer, BusinessDivision,
                    AreaId, Nature, Status, Distributor, IsSyncYida, UpdateTime) VALUES
                    (100, 1, 'D1', '分销新客户', 310000, 310100, 2, 32, 4, 5, 1, NULL, NULL, NULL),
                    (101, 1, 'D2', '分销老客户改名', 310000, 310100, 2, 32, 4, 5, 1, NULL, 1, NULL),
                    (102, 2, 'C1', '渠道新客户', 310000, 310100, 2, 32, 4, 5, 1, 101, NULL, NULL),
                    (103, 2, 'C2', '渠道客户改名', 310000, 310100, 2, 32, 4, 5, 0, 101, 1, @recently),
                    (106, 2, 'C3', '渠道已在宜搭', 310000, 310100, 2, 32, 4, 5, 0, 101, 0, @recently),
                    (104, 3, 'T1', '终端新客户', 310000, 310100, 2, 32, 4, 5, 1, NULL, 0, NULL),
                    (105, 3, 'T2', '终端客户改名', 310000, 310100, 2, 32, 4, 5, 1, NULL, 1, @recently);
                INSERT INTO CUS_Contacts (Id, IdCustomer, Name, MobilePhone, IdDivision, IsSyncYida, YidaId) VALUES
                    (200, 101, '联系人甲', '13800000000', 32, 1, 'FINST-CONTACT-1'), (201, 101, '联系人乙', '', 32, 0, 'FINST-CONTACT-2');",
                ("@recently", DateTime.Now.AddHours(-2)));
            // FINST-D9 has no customer row, and the contact instance ids match YidaId in
            // CUS_Contacts.
            StandIn.Seed(StandIn.Production, new
            {
                yida = StandIn.YiDaApp,
                yidaInstances = new[]
                {
                    StandIn.Instance("FINST-D2", AllCore.formid_distributionCust, Customer("D2", "分销老客户")),
                    StandIn.Instance("FINST-D9", AllCore.formid_distributionCust, Customer("D9", "已删除客户")),
                    StandIn.Instance("FINST-C2", AllCore.formid_channelCust, Customer("C2", "渠道客户")),
                    StandIn.Instance("FINST-C3", AllCore.formid_channelCust, Customer("C3", "渠道已在宜搭")),
                    StandIn.Instance("FINST-T2", AllCore.formid_terminalCust, Customer("T2", "终端客户")),
                    StandIn.Instance("FINST-CONTACT-1", ContactForm, new Dictionary<string, string> { { AllCore.field_contactName, "旧名" } }),
                    StandIn.Instance("FINST-CONTACT-2", ContactForm, new Dictionary<string, string> { { AllCore.field_contactName, "未同步" } }),
                },
            });

            ProgramRunner.Run("Ralrolix.SyncCustomerToYiDA", "Ralrolix.SyncCustomerToYiDA");

            // Keys instances by customer code; ToDictionary throws on a duplicate code, so a
            // second instance for an existing customer fails the test.
            Dictionary<string, JToken> Form(string formUuid) =>
                StandIn.Instances(StandIn.Production, formUuid).ToDictionary(i => (string)i["data"][AllCore.field_custCode], i => i["data"]);

            var distribution = Form(AllCore.formid_distributionCust);
            // D9 is gone and no other code appears: D1 was added and D2 was kept.
            Assert.Equal(new[] { "D1", "D2" }, distribution.Keys.OrderBy(k => k));
            // City 310100 is looked up in BA_SysArea, sales rep 2 in OR_Person and BU 32 in
            // AC_SysRoles, and each is written by name.
            Assert.Equal("分销新客户", (string)distribution["D1"][AllCore.field_custName]);
            Assert.Equal("上海市", (string)distribution["D1"][AllCore.field_custCity]);
            Assert.Equal("业务员乙", (string)distribution["D1"][AllCore.field_salesName]);
            Assert.Equal("HT", (string)distribution["D1"][AllCore.field_custBu]);
            Assert.Equal("分销老客户改名", (string)distribution["D2"][AllCore.field_custName]);

            var channel = Form(AllCore.formid_channelCust);
            // The distributor is written by name, and the name is customer 101's name after this
            // run's update.
            Assert.Equal("分销老客户改名", (string)channel["C1"][AllCore.field_custDistributor]);
            Assert.Equal("渠道客户改名", (string)channel["C2"][AllCore.field_custName]);
            Assert.Equal("停用", (string)channel["C2"][AllCore.field_custState]);
            Assert.Equal("停用", (string)channel["C3"][AllCore.field_custState]); // found in YiDA: marked synced, then updated

            var terminal = Form(AllCore.formid_terminalCust);
            Assert.Equal("终端新客户", (string)terminal["T1"][AllCore.field_custName]);
            Assert.Equal("终端客户改名", (string)terminal["T2"][AllCore.field_custName]);

            // Contacts are keyed by instance id.
            var contacts = StandIn.Instances(StandIn.Production, ContactForm).ToDictionary(i => (string)i["id"], i => i["data"]);
            // Contact 200 is flagged synced with a YidaId, so its instance takes the current name
            // and customer 101's company name. Contact 201 is flagged 0 and stays as seeded.
            Assert.Equal("联系人甲", (string)contacts["FINST-CONTACT-1"][AllCore.field_contactName]);
            Assert.Equal("分销老客户改名", (string)contacts["FINST-CONTACT-1"][AllCore.field_companyName]);
            Assert.Equal("未同步", (string)contacts["FINST-CONTACT-2"][AllCore.field_contactName]);

            // Customers that were added, or found already in YiDA, are flagged synced in the
            // database afterwards.
            var synced = Db.Rows(Db.Sfa, "SELECT CusCode, IsSyncYida FROM CUS_Customer").ToDictionary(r => (string)r["CusCode"], r => r["IsSyncYida"]);
            Assert.Equal(true, synced["D1"]);
            Assert.Equal(true, synced["C1"]);
            Assert.Equal(true, synced["C3"]);
            Assert.Equal(true, synced["T1"]);
        }
    }

    /// <summary>The rules of the YiDA client that the sync does not reach.</summary>
    public class PublicOptionsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this seed runs before each one: three
        /// plain FORM-A instances and one completed, agreed process on FORM-P.
        /// </summary>
        public PublicOptionsTests()
        {
            StandIn.Seed(StandIn.Production, new
            {
                yida = StandIn.YiDaApp,
                yidaInstances = new[]
                {
                    StandIn.Instance("FINST-1", "FORM-A", new { a = "1" }),
                    StandIn.Instance("FINST-2", "FORM-A", new { a = "2" }),
                    StandIn.Instance("FINST-3", "FORM-A", new { a = "3" }),
                    StandIn.Instance("PROC-1", "FORM-P", new { a = "1" }, "COMPLETED", "agree"),
                },
            });
        }

        /// <summary>
        /// Counts the rows in result.data of a JSON response.
        /// </summary>
        private static int Count(string json) => ((JArray)JObject.Parse(json)["result"]["data"]).Count;

        [Fact]
        public void Paging_ends_on_an_empty_page()
        {
            // Pages 1 and 2 of size 2 hold 2 and 1 rows, and page 3 is empty, which is where a
            // paging loop stops. With a search on a = 3, only FINST-3 matches.
            Assert.Equal(2, Count(PublicOptions.GetListDetails("FORM-A", "1", "2")));
            Assert.Equal(1, Count(PublicOptions.GetListDetails("FORM-A", "2", "2")));
            Assert.Equal(0, Count(PublicOptions.GetListDetails("FORM-A", "3", "2")));
            Assert.Equal(1, Count(PublicOptions.GetListDetails("FORM-A", new Dictionary<string, object> { { "a", "3" } }, "1", "100")));
        }

        [Fact]
        public void A_refused_add_gives_an_empty_id()
        {
            // Rewrites the file with a systemToken that differs from the one in YiDaApp, so the
            // client's credentials no longer match.
            StandIn.Seed(StandIn.Production, new { yida = new { appType = "APP_SFA", systemToken = "another", userId = "sfa_sync" } });

            // A refused add comes back as an empty id instead of an exception, and a refused
            // update comes back as false.
            Assert.Equal("", PublicOptions.Add("FORM-A", new Dictionary<string, string> { { "a", "4" } }));
            Assert.False(PublicOptions.Update("FINST-1", new Dictionary<string, string> { { "a", "5" } }));
        }

        [Fact]
        public void Only_a_running_approval_can_be_terminated()
        {
            // PROC-1 is COMPLETED, so termination is refused with an error message and its status
            // does not change.
            var result = JObject.Parse(PublicOptions.TerminateProcess("PROC-1"));

            Assert.False((bool)result["success"]);
            Assert.NotEmpty((string)result["errorMsg"]);
            Assert.Equal("COMPLETED", (string)StandIn.Instances(StandIn.Production, "FORM-P").Single()["instanceStatus"]);
        }
    }
}
