/*
 * Console job that syncs promotion-meeting approval forms to ICS in three passes, always in the
 * same order: freeze gift stock, return gift stock, then create the activity. Each pass fetches
 * form instances through a list call that is given one status field with the value "否". It handles
 * each instance inside its own try/catch, and after success it writes "是" back to that same field
 * through Update. Per-gift outcomes are kept in YD_SyncPromotionMeetingRecord rows, keyed by form
 * title and gift name. The freeze and return passes read these rows to skip work already done and
 * to decide when a whole form is finished, and the create pass flags them as synced. Each pass
 * opens its own SqlSugar client, and the freeze and return passes each request their own ICS
 * token.
 */
using HH.Dingtalk.Core;
using System;
using System.Collections.Generic;
using ZENDARIX.Project.Data;
using Newtonsoft.Json;
using System.Linq;
using ZENDARIX.Project.Utils.Http;
using System.Security.Cryptography;
using ZENDARIX.Project.Utils.Log;
using ZENDARIX.Project.Utils;
using SqlSugar;
using ZENDARIX.Project.Dtos.世达;

namespace Ralrolix.UploadPromotionMeetingToICS
{
    /// <summary>
    /// Holds the entry point, the JSON shapes used to read form data and build the ICS request, and
    /// the three static passes. Nothing is carried from one pass to the next except what is written
    /// to the database and to the form fields.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Runs freeze, return and create one after another. Every pass wraps its whole body in
        /// try/catch, so an error in one pass is only logged and the next pass still runs.
        /// </summary>
        static void Main(string[] args)
        {
            Console.WriteLine("同步开始");
            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "宜搭OA推广会HT同步到ICS——（冻结、还原、创建） 开始");
            Console.WriteLine("正在同步，推广会-HT，请勿关闭！");

            LogHelper.WriteLog("**********冻结*********", "OP");
            DongjieICSStock();
            LogHelper.WriteLog("**********还原*********", "OP");
            ReturnICSStock();
            LogHelper.WriteLog("**********创建*********", "OP");
            UploadPromotionMeeting();

            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "宜搭OA推广会HT同步到ICS——（冻结、还原、创建） 结束");
            Console.WriteLine("同步完成");
            // The exit code is 0 even when instances failed, because each failure is only written
            // to the log.
            Environment.Exit(0);

        }


        #region 转化
        /// <summary>
        /// One level of an address region as stored in the form's address JSON. Only zh_CN is read,
        /// with list index 0, 1 and 2 taken as province, city and area.
        /// </summary>
        public class cityModel
        {
            public string en_US { get; set; }
            public string zh_CN { get; set; }
        }
        /// <summary>
        /// Shape of the JSON text held in the form's address fields. It is deserialized separately
        /// because fieldDataModel keeps those fields as plain strings.
        /// </summary>
        public class addressModel
        {
            public string address { get; set; }
            public List<cityModel> regionText { get; set; }
        }

        /// <summary>
        /// Field values of one form instance, bound by Newtonsoft.Json to the matching property
        /// names. The address fields carry nested JSON as text, and cascadeDateField_l0j5k7nh
        /// carries millisecond timestamp strings.
        /// </summary>
        public class  fieldDataModel
        {
            public string textField_l0aml0v5 { get; set; }
            public string textField_l0kq7jzv { get; set; }
            public string textField_kse0wt9j { get; set; }
            /// <summary>
            /// Sent to ICS as Number through decimal.ToString, so a value of 12 is posted as the
            /// text "12".
            /// </summary>
            public decimal numberField_ksqvywap { get; set; }
            public string addressField_kv6bmdvk { get; set; }
            /// <summary>
            /// Whenever the array has any element, index 0 is read as the start and index 1 as the
            /// end.
            /// </summary>
            public string[] cascadeDateField_l0j5k7nh { get; set; }
            public string addressField_l0qcvpkg { get; set; }
            public string textField_kv09yuhm { get; set; }
            public string selectField_kw0ctaq6 { get; set; }
            public string selectField_kw0d0xd2 { get; set; }
            /// <summary>
            /// Compared with "不发放" in all three passes to decide whether gifts are handled at all,
            /// and mapped to ActGiftSendTypeId when the activity is created.
            /// </summary>
            public string selectField_kvzzsasx { get; set; }
            public string textField_l0qcvpko { get; set; }
            public string textField_l0qcvpkp { get; set; }
            /// <summary>
            /// First gift table. Every pass skips a row whose name field textField_l0nblj6f equals
            /// "".
            /// </summary>
            public List<presentAModel> tableField_ksodbx1i { get; set; }
            /// <summary>
            /// Second gift table, merged with the first into one gift list by every pass.
            /// </summary>
            public List<presentBModel> tableField_kzzb56bv { get; set; }
            /// <summary>
            /// Schedule table, turned into ActDateRecords when the activity is created.
            /// </summary>
            public List<programmeModel> tableField_ksoezjr8 { get; set; }
        }

        /// <summary>
        /// One schedule row. dateField_kv6bmdvo is a millisecond Unix timestamp string that becomes
        /// RecordDate through GetDataTime.
        /// </summary>
        public class programmeModel
        {
            public string dateField_kv6bmdvo { get; set; }
            public string textField_ksoezjra { get; set; }
            public string textField_ksoezjr9 { get; set; }
        }
        /// <summary>
        /// Row of the first gift table. textField_kxeghci1 serves as the SKU id, textField_l0nblj6f
        /// as the gift name and numberField_ksodbx1e as the count.
        /// </summary>
        public class presentAModel
        {
            public string textField_kxeghci1 { get; set; }
            public string selectField_l07w4czr_id { get; set; }
            public string selectField_l07w4czr { get; set; }
            public string textField_l0nblj6f { get; set; }
            public int numberField_ksodbx1e { get; set; }

        }
        /// <summary>
        /// Row of the second gift table, with the same roles held by textField_l062vj46,
        /// textField_l0nblj6e and numberField_kzzb56bt.
        /// </summary>
        public class presentBModel
        {
            public string textField_l062vj46 { get; set; }
            public string selectField_l062vj45_id { get; set; }
            public string selectField_l062vj45 { get; set; }
            public string textField_l0nblj6e { get; set; }
            public int numberField_kzzb56bt { get; set; }
        }

        /// <summary>
        /// One form instance from a list reply. title is the key that ties it to
        /// YD_SyncPromotionMeetingRecord rows, and processInstanceId is the id passed to Update and
        /// TerminateProcess.
        /// </summary>
        public class dataAllModel
        {
            public fieldDataModel data { get; set; }
            public string processInstanceId { get; set; }
            public string title { get; set; }
            public string instanceStatus { get; set; }
            public string approvedResult { get; set; }
        }

        /// <summary>
        /// Reply payload whose data list drives each pass.
        /// </summary>
        public class retdataModel
        {
            public decimal idCursor { get; set; }
            public List<dataAllModel> data { get; set; }
        }
        /// <summary>
        /// Top-level list reply. Every pass reaches the list through res?.result?.data, so a null
        /// at any level gives a null list, and the pass then does no work.
        /// </summary>
        public class retModel
        {
            public retdataModel result { get; set; }
            public bool success { get; set; }
        }

        /// <summary>
        /// Reply to TerminateProcess. Only success and errorMsg are read: errorMsg is logged on
        /// failure, and the stock shortage notice is sent on success.
        /// </summary>
        public class TerminateModel
        {
            public bool success { get; set; }
            public string errorMsg { get; set; }
        }
        /// <summary>
        /// Request body posted to the createactivity endpoint. It is serialized with
        /// Newtonsoft.Json, so these property names become the JSON keys.
        /// </summary>
        public class dataModel
        {
            /// <summary>
            /// 1 when textField_l0aml0v5 is exactly "是", otherwise 0.
            /// </summary>
            public int IsFrozenSuccess { set; get; }

            public string ActName { set; get; }
            public string ActCode { set; get; }
            public string Number { set; get; }
            public string ActAddress { set; get; }
            public DateTime EstimatedStart { set; get; }
            public DateTime EstimatedEnd { set; get; }
            public string ActProvice { set; get; }
            public string ActCity { set; get; }
            public string ActArea { set; get; }
            public string ApplyUserDDID { set; get; }
            public string TelpTypeName { get; set; }
            /// <summary>
            /// 1 for "内部活动", 2 for "外部活动", and 3 for any other text, including null.
            /// </summary>
            public int ActJoinType { set; get; }
            public int ActGiftSendTypeId { set; get; }
            public List<ActivityGiftsModel> ActivityGifts { set; get; }
            public List<ActDateRecordsModel> ActDateRecords { set; get; }
            /// <summary>
            /// Never null in the request: when the form has no shipping address, an
            /// AddressInfoModel with every property null is sent.
            /// </summary>
            public AddressInfoModel AddressInfo { set; get; }

        }

        /// <summary>
        /// Gift line in the ICS request. GiftCode takes the same SKU id string that the freeze and
        /// return passes parse as a long.
        /// </summary>
        public class ActivityGiftsModel
        {
            public string GiftName { set; get; }
            public string GiftCode { set; get; }
            public int GiftCount { set; get; }
            public string SpecCode { set; get; }
        }

        /// <summary>
        /// Schedule entry. RecordDate only has minute precision, because it is parsed back from the
        /// text that GetDataTime produces.
        /// </summary>
        public class ActDateRecordsModel
        {
            public DateTime RecordDate { set; get; }
            public string RecordContent { set; get; }
            public string Speaker { set; get; }
        }
        /// <summary>
        /// Shipping recipient and address. The region levels are filled by the same index rule as
        /// the activity address.
        /// </summary>
        public class AddressInfoModel
        {
            public string RevUserName { set; get; }
            public string RevPhnoeNumber { set; get; }
            public string RevProvice { set; get; }
            public string RevCity { set; get; }
            public string RevArea { set; get; }
            public string RevAddress { set; get; }

        }

        /// <summary>
        /// Merged gift line used by the freeze and return passes. skuid stays a string here and is
        /// parsed with long.Parse only when ICS is called, so a non-numeric id throws at that call.
        /// </summary>
        public class idnameModel
        {
            public int count { set; get; }
            public string Name { set; get; }
            public string skuid { get; set; }
        }

        #endregion

        #region 转换北京时间
        /// <summary>
        /// 转换北京时间
        /// </summary>
        /// <param name="datestamps"></param>
        /// <returns></returns>
        public static string GetDataTime(string datestamps)
        {
            DateTime dateStart = DateTime.UnixEpoch;
            return dateStart.AddMilliseconds(Convert.ToDouble(datestamps)).ToLocalTime().ToString("yyyy-MM-dd HH:mm");
        }
        #endregion

        #region 批量冻结ICS库存
        /// <summary>
        /// 批量冻结ICS库存
        /// </summary>
        public static void DongjieICSStock()
        {
            // The outer catch covers failures of the token, context and list calls. Errors inside
            // a single instance are caught further down, so one bad instance does not stop the
            // rest.
            try
            {
                // A new context for each pass. The using block disposes its client when the pass
                // ends.
                SqlSugarContext sql = new SqlSugarContext();
                using (SqlSugarClient db = sql.DbContext)
                {
                    // No freeze call can be made without a token, so the pass stops here and no
                    // form field is changed.
                    var resultToken = HttpRequestHelper.GetICSToken();
                    string token = "";
                    if (resultToken.Code == 200)
                    {
                        token = resultToken.JsonData.Token;
                    }
                    else
                    {
                        LogHelper.WriteLog("获取token失败", "OP");
                        return;
                    }

                    #region 搜索是否需要冻结
                    // Condition handed to the list call: the field named by AllCore.field_Dongjie
                    // with the value "否". A null field name falls back to an empty key.
                    var cons = new Dictionary<string, object>
                    {
            {AppBase.AllCore.field_Dongjie ?? "", "否" },
        };
                    // Instances come from GetListDetails_ProcessToRunning for the form
                    // formid_PMHTFormId.
                    var res = JsonConvert.DeserializeObject<retModel>(AppBase.PublicOptions.GetListDetails_ProcessToRunning(AppBase.AllCore.formid_PMHTFormId, cons));
                    List<dataAllModel> list = res?.result?.data;
                    if (list != null && list?.Count() > 0)
                    {
                        Console.WriteLine("要冻结的数据量：" + list.Count().ToString());
                        LogHelper.WriteLog("要冻结的数据量：" + list.Count().ToString(), "OP");
                        // The loop body is the try block itself, so an exception in one instance
                        // is logged with its title and the loop goes on to the next instance.
                        foreach (var item in list)
                        try
                        {
                            fieldDataModel fieldData = item.data;
                            #region 礼品汇总
                            // Merges both gift tables into one list. A row is skipped only when
                            // its name equals "", so a null name still passes. Example: two rows
                            // in the first table and one in the second, one of them named "", give
                            // two entries.
                            List<idnameModel> gifts_All = new List<idnameModel>();
                            if (fieldData.tableField_ksodbx1i?.Count() > 0)
                            {
                                foreach (var pre in fieldData.tableField_ksodbx1i)
                                {
                                    if (pre.textField_l0nblj6f != "")
                                    {
                                        gifts_All.Add(new idnameModel { skuid = pre.textField_kxeghci1, Name = pre.textField_l0nblj6f, count = pre.numberField_ksodbx1e });
                                    }
                                }
                            }
                            if (fieldData.tableField_kzzb56bv?.Count() > 0)
                            {
                                foreach (var pre in fieldData.tableField_kzzb56bv)
                                {
                                    if (pre.textField_l0nblj6e != "")
                                    {
                                        gifts_All.Add(new idnameModel { skuid = pre.textField_l062vj46, Name = pre.textField_l0nblj6e, count = pre.numberField_kzzb56bt });
                                    }
                                }
                            }
                            #endregion
                            // Only forms that hand out gifts freeze stock. For "不发放", a
                            // placeholder row is recorded instead.
                            if (fieldData.selectField_kvzzsasx != "不发放")
                            {
                                if (gifts_All?.Count() > 0)
                                {
                                    #region 礼品冻结
                                    // Each gift is frozen on its own, so one instance can end with
                                    // some gifts frozen and others not.
                                    foreach (var pre in gifts_All)
                                    {
                                        // A row for this title and gift name already marked frozen
                                        // means the stock was reserved in an earlier run. Skipping
                                        // that gift keeps reruns from freezing it twice.
                                        var thedb = db.Queryable<YD_SyncPromotionMeetingRecord>().First(f => f.Title == item.title && f.PresentName == pre.Name && f.IsDongjie == true);
                                        if (thedb == null)
                                        {

                                            // Passes the SKU, the count and textField_l0kq7jzv,
                                            // the value later sent as ActCode. A non-numeric SKU
                                            // throws in long.Parse, and the per-instance catch
                                            // then abandons the remaining gifts of this instance.
                                            var dongjieModel = HttpRequestHelper.ICSDongjieStock(token, long.Parse(pre.skuid), pre.count, fieldData.textField_l0kq7jzv);
                                            LogHelper.WriteLog("skuid" + pre.skuid + "，冻结返回：" + JsonConvert.SerializeObject(dongjieModel), "OP");
                                            if (dongjieModel.Code == 200)
                                            {
                                                // Upsert keyed only by title and gift name, without
                                                // the frozen filter. A row left false by an earlier
                                                // failure is therefore switched to true rather than
                                                // duplicated.
                                                var thedbDongjie = db.Queryable<YD_SyncPromotionMeetingRecord>().First(f => f.Title == item.title && f.PresentName == pre.Name);
                                                if (thedbDongjie == null)
                                                {
                                                    var addModel = new YD_SyncPromotionMeetingRecord()
                                                    {
                                                        Title = item.title,
                                                        PresentSkuId = pre.skuid,
                                                        PresentName = pre.Name,
                                                        PresentCount = pre.count,
                                                        IsDongjie = true,
                                                        NoDongjieMemo = dongjieModel.Msg,
                                                    };
                                                    db.Insertable(addModel).ExecuteCommand();
                                                }
                                                else
                                                {
                                                    thedbDongjie.IsDongjie = true;
                                                    thedbDongjie.NoDongjieMemo = dongjieModel.Msg;
                                                    db.Updateable(thedbDongjie).ExecuteCommand();
                                                }
                                                //更改数据库
                                                LogHelper.WriteLog("冻结成功", "OP");
                                            }
                                            else
                                            {
                                                LogHelper.WriteLog("冻结失败：" + pre.Name + "：" + pre.count.ToString(), "OP");

                                                // Same upsert as on success, but it stores IsDongjie
                                                // false together with the ICS message. That false
                                                // row keeps the instance from being marked frozen
                                                // below.
                                                var thedbDongjie = db.Queryable<YD_SyncPromotionMeetingRecord>().First(f => f.Title == item.title && f.PresentName == pre.Name);
                                                if (thedbDongjie == null)
                                                {
                                                    var addModel = new YD_SyncPromotionMeetingRecord()
                                                    {
                                                        Title = item.title,
                                                        PresentSkuId = pre.skuid,
                                                        PresentName = pre.Name,
                                                        PresentCount = pre.count,
                                                        IsDongjie = false,
                                                        NoDongjieMemo = dongjieModel.Msg,
                                                    };
                                                    db.Insertable(addModel).ExecuteCommand();
                                                }
                                                else
                                                {
                                                    thedbDongjie.IsDongjie = false;
                                                    thedbDongjie.NoDongjieMemo = dongjieModel.Msg;
                                                    db.Updateable(thedbDongjie).ExecuteCommand();
                                                }
                                                // The approval is terminated once for each failing
                                                // gift, so two short gifts in one instance lead to
                                                // two terminate calls.
                                                var resTerminate = JsonConvert.DeserializeObject<TerminateModel>(AppBase.PublicOptions.TerminateProcess(item.processInstanceId));
                                                if (resTerminate.success == false)
                                                {
                                                    LogHelper.WriteLog("冻结失败" + pre.Name + "，并且 终止审批失败返回：" + resTerminate.errorMsg, "OP");
                                                }
                                                else
                                                {
                                                    LogHelper.WriteLog("冻结失败" + pre.Name + "，并且 终止流程成功！", "OP");

                                                    var title = "库存不足通知";
                                                    // The notice names the activity by
                                                    // textField_l0kq7jzv and goes to the user id in
                                                    // textField_kv09yuhm, the same value later sent as
                                                    // ApplyUserDDID.
                                                    var markdown = "你活动申请【" + fieldData.textField_l0kq7jzv + "】中一件或多件礼品库存不足，请更换礼品重新申请！";
                                                    // Sent with AllCore.agentId and a token from
                                                    // AccessToken.GetAccessToken. The reply is only
                                                    // logged.
                                                    var oapiMessageCorpconversationAsyncsendV2Response = DingTalks.SendInformation(AllCore.agentId, fieldData.textField_kv09yuhm, title, markdown,
                                                      "时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "http://#", HH.Dingtalk.Core.AccessToken.AccessToken.GetAccessToken());
                                                    LogHelper.WriteLog("库存不足通知发通知返回：" + JsonConvert.SerializeObject(oapiMessageCorpconversationAsyncsendV2Response), markdown);
                                                }
                                            }

                                        }
                                    }
                                    #endregion

                                    // The form is marked frozen only when no row with this title
                                    // has IsDongjie false. Example: gift A freezes and gift B
                                    // fails, so B's false row keeps the field at "否". The next run
                                    // skips A, retries B and marks the form once B succeeds. This
                                    // check also passes when every gift was skipped as already
                                    // frozen.
                                    var thedb1 = db.Queryable<YD_SyncPromotionMeetingRecord>().First(f => f.Title == item.title && f.IsDongjie == false);
                                    if (thedb1 == null)
                                    {
                                        var processInstanceId = item.processInstanceId;
                                        // An empty process id skips the update, which leaves the
                                        // form field at "否".
                                        if (processInstanceId != "")
                                        {
                                            var conss = new Dictionary<string, string>
                                        {
                                            {AppBase.AllCore.field_Dongjie ?? "", "是" },
                                        };
                                            // Update reports failure as false. Only a log line
                                            // follows, and since the gifts are already recorded as
                                            // frozen, a repeat of this instance skips them.
                                            var update = AppBase.PublicOptions.Update(processInstanceId, conss);
                                            if (!update)
                                            {
                                                LogHelper.WriteLog(fieldData.textField_kse0wt9j + "修冻结步状态：失败", "OP");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The form hands out gifts but has no named gift lines, so
                                    // nothing is frozen and the form field is not changed.
                                    LogHelper.WriteLog(fieldData.textField_kse0wt9j + "_礼品数量为（0）：" + JsonConvert.SerializeObject(gifts_All), "OP");
                                }
                            }
                            else
                            {
                                // For "不发放", one placeholder row per title is inserted with empty
                                // gift values and IsDongjie false. The form field is not updated
                                // on this path.
                                var thedbbuFaFang = db.Queryable<YD_SyncPromotionMeetingRecord>().First(f => f.Title == item.title);
                                if (thedbbuFaFang == null)
                                {
                                    var buFaFangModel = new YD_SyncPromotionMeetingRecord()
                                    {
                                        Title = item.title,
                                        PresentSkuId = "",
                                        PresentName = "",
                                        PresentCount = 0,
                                        IsDongjie = false,
                                        NoDongjieMemo = "不发放",
                                    };
                                    db.Insertable(buFaFangModel).ExecuteCommand();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Nothing is rolled back, so rows already written and ICS calls
                            // already made before the error stay in effect.
                            LogHelper.WriteLog(item.title + "：" + ex.Message, "ICS冻结库存 报错");
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, "ICS冻结库存 报错");
            }
        }
        #endregion

        #region 批量还原
        /// <summary>
        /// 批量还原
        /// </summary>
        public static void ReturnICSStock()
        {
            // Same two-level error handling as the freeze pass: the outer catch covers setup, the
            // inner catch covers each instance.
            try
            {
                SqlSugarContext sql = new SqlSugarContext();
                using (SqlSugarClient db = sql.DbContext)
                {
                    // On token failure this pass logs and carries on with the empty token instead
                    // of returning, so the return calls below receive "".
                    var resultToken = HttpRequestHelper.GetICSToken();
                    string token = "";
                    if (resultToken.Code == 200)
                    {
                        token = resultToken.JsonData.Token;
                    }
                    else
                    {
                        LogHelper.WriteLog("获取token失败", "OP");
                    }

                    #region 搜索是否需要转还原
                    // Condition on the field named by AllCore.field_Return with the value "否",
                    // sent to GetListDetails_ProcessToRefuse for the same form id.
                    var cons = new Dictionary<string, object>
                    {
            {AppBase.AllCore.field_Return ?? "", "否" },
        };
                    var res = JsonConvert.DeserializeObject<retModel>(AppBase.PublicOptions.GetListDetails_ProcessToRefuse(AppBase.AllCore.formid_PMHTFormId, cons));
                    List<dataAllModel> list = res?.result?.data;
                    if (list != null && list?.Count() > 0)
                    {
                        foreach (var item in list)
                        try
                        {
                            fieldDataModel fieldData = item.data;
                            #region 礼品汇总
                            // Same merge of the two gift tables as in the freeze pass, including
                            // the "" name rule. Records are matched by gift name, so both passes
                            // must build names the same way.
                            List<idnameModel> gifts_All = new List<idnameModel>();
                            if (fieldData.tableField_ksodbx1i?.Count() > 0)
                            {
                                foreach (var pre in fieldData.tableField_ksodbx1i)
                                {
                                    if (pre.textField_l0nblj6f != "")
                                    {
                                        gifts_All.Add(new idnameModel { skuid = pre.textField_kxeghci1, Name = pre.textField_l0nblj6f, count = pre.numberField_ksodbx1e });
                                    }
                                }
                            }
                            if (fieldData.tableField_kzzb56bv?.Count() > 0)
                            {
                                foreach (var pre in fieldData.tableField_kzzb56bv)
                                {
                                    if (pre.textField_l0nblj6e != "")
                                    {
                                        gifts_All.Add(new idnameModel { skuid = pre.textField_l062vj46, Name = pre.textField_l0nblj6e, count = pre.numberField_kzzb56bt });
                                    }
                                }
                            }
                            #endregion
                            // Forms set to "不发放" are left alone here: no rows are read and the
                            // form field is not changed.
                            if (fieldData.selectField_kvzzsasx != "不发放")
                            {
                                if (gifts_All?.Count() > 0)
                                {
                                    Console.WriteLine("11");
                                    #region 礼品还原
                                    foreach (var pre in gifts_All)
                                    {
                                        // Only gifts recorded as frozen and not yet returned are
                                        // handled. IsReturn != true lets a row whose earlier
                                        // return failed be tried again, and a gift that was never
                                        // frozen is never returned.
                                        var thedbReturn = db.Queryable<YD_SyncPromotionMeetingRecord>().First(f => f.Title == item.title && f.PresentName == pre.Name && f.IsDongjie == true && f.IsReturn != true);
                                        if (thedbReturn != null)
                                        {
                                            // Same long.Parse rule as the freeze pass. The count
                                            // sent is the count on the form at this moment.
                                            var returnModel = HttpRequestHelper.ICSReturnStock(token, long.Parse(pre.skuid), pre.count);
                                            // Both outcomes store the ICS message in NoReturnMemo;
                                            // only the flag differs.
                                            if (returnModel.Code == 200)
                                            {
                                                thedbReturn.IsReturn = true;
                                                thedbReturn.NoReturnMemo = returnModel.Msg;
                                                db.Updateable(thedbReturn).ExecuteCommand();
                                                LogHelper.WriteLog("还原成功", "OP");
                                            }
                                            else
                                            {
                                                thedbReturn.IsReturn = false;
                                                thedbReturn.NoReturnMemo = returnModel.Msg;
                                                db.Updateable(thedbReturn).ExecuteCommand();
                                                LogHelper.WriteLog("还原失败", "OP");
                                            }
                                        }
                                    }
                                    #endregion

                                    // The form is marked returned once no row for the title has
                                    // IsReturn false. Example: gifts A and B were frozen, A
                                    // returns and B fails. B's false flag keeps the field at "否",
                                    // and the next run retries only B, because A now has IsReturn
                                    // true.
                                    var thedb2 = db.Queryable<YD_SyncPromotionMeetingRecord>().First(f => f.Title == item.title && f.IsReturn == false);
                                    if (thedb2 == null)
                                    {
                                        var processInstanceId = item.processInstanceId;
                                        if (processInstanceId != "")
                                        {
                                            var conss = new Dictionary<string, string>
                                        {
                                            {AppBase.AllCore.field_Return ?? "", "是" },
                                        };
                                            // A failed update is only logged, and a later run with
                                            // this instance finds no rows left to return.
                                            var update = AppBase.PublicOptions.Update(processInstanceId, conss);
                                            if (!update)
                                            {
                                                LogHelper.WriteLog(fieldData.textField_kse0wt9j + "修改还原状态：失败", "OP");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached when the form hands out gifts but no line has a
                                    // name. The form field stays "否".
                                    LogHelper.WriteLog(fieldData.textField_kse0wt9j + "礼品数量为（0）：" + gifts_All, "OP");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logged under the same category text that the freeze pass uses.
                            LogHelper.WriteLog(item.title + "：" + ex.Message, "ICS冻结库存 报错");
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, "ICS冻结库存 报错");
            }
        }
        #endregion

        #region 批量创建ICS活动
        /// <summary>
        /// 批量上传
        /// </summary>
        public static void UploadPromotionMeeting()
        {
            // The outer catch covers the context and list calls; each instance has its own catch
            // below.
            try
            {
                #region sqlsugar数据库操作方法
                SqlSugarContext sql = new SqlSugarContext();
                using (SqlSugarClient db = sql.DbContext)
                {
                    #region 搜索
                    // Condition on the field named by AllCore.field_PMisSync with the value "否",
                    // listed through GetListDetails_Process_AMP.
                    var cons = new Dictionary<string, object>
                    {
                        {AppBase.AllCore.field_PMisSync ?? "", "否" },
                    };
                    var res = JsonConvert.DeserializeObject<retModel>(AppBase.PublicOptions.GetListDetails_Process_AMP(AppBase.AllCore.formid_PMHTFormId, cons));
                    List<dataAllModel> list = res?.result?.data;
                    if (list != null && list?.Count() > 0)
                    {
                        Console.WriteLine("要上传的数据量：" + list.Count().ToString());
                        LogHelper.WriteLog("要上传的数据量：" + list.Count().ToString(), "OP");

                        // As in the other passes, the try block is the loop body, so one failing
                        // instance does not stop the others.
                        foreach (var item in list)
                        try
                        {
                            fieldDataModel fieldData = item.data;
                            LogHelper.WriteLog("11", "OP");
                            #region 地址区间的转换
                            // The activity address is required. A null string makes
                            // DeserializeObject throw, and JSON null leaves address null so the
                            // next line throws. Either way the instance ends in the catch.
                            addressModel address = JsonConvert.DeserializeObject<addressModel>(fieldData.addressField_kv6bmdvk);
                            var regionText = address.regionText;
                            var addressString = address.address;

                            #endregion

                            #region 礼品列表转换
                            List<ActivityGiftsModel> gifts_All = new List<ActivityGiftsModel>();
                            // For "不发放" the gift list stays empty and is posted as an empty array.
                            if (fieldData.selectField_kvzzsasx != "不发放")
                            {
                                if (fieldData.tableField_ksodbx1i?.Count() > 0)
                                {
                                    foreach (var pre in fieldData.tableField_ksodbx1i)
                                    {
                                        // Each row is logged before the "" name check, so rows
                                        // that are skipped still appear in the log.
                                        LogHelper.WriteLog(JsonConvert.SerializeObject(new ActivityGiftsModel { GiftName = pre.textField_l0nblj6f, GiftCode = pre.textField_kxeghci1, GiftCount = pre.numberField_ksodbx1e }), "OP");
                                        if (pre.textField_l0nblj6f != "")
                                        {
                                            gifts_All.Add(new ActivityGiftsModel { GiftName = pre.textField_l0nblj6f, GiftCode = pre.textField_kxeghci1, GiftCount = pre.numberField_ksodbx1e });
                                        }
                                    }
                                }
                                LogHelper.WriteLog("22", "OP");
                                if (fieldData.tableField_kzzb56bv?.Count() > 0)
                                {
                                    foreach (var pre in fieldData.tableField_kzzb56bv)
                                    {
                                        LogHelper.WriteLog(JsonConvert.SerializeObject(new ActivityGiftsModel { GiftName = pre.textField_l0nblj6e, GiftCode = pre.textField_l062vj46, GiftCount = pre.numberField_kzzb56bt }), "OP");
                                        if (pre.textField_l0nblj6e != "")
                                        {
                                            gifts_All.Add(new ActivityGiftsModel { GiftName = pre.textField_l0nblj6e, GiftCode = pre.textField_l062vj46, GiftCount = pre.numberField_kzzb56bt });
                                        }
                                    }
                                }
                            }
                            #endregion
                            LogHelper.WriteLog("33", "OP");
                            #region 活动日程
                            // Schedule rows are copied in table order, with no filtering.
                            var ActDateRecordsModels = new List<ActDateRecordsModel>();
                            if (fieldData.tableField_ksoezjr8?.Count() > 0)
                            {
                                foreach (var pre in fieldData.tableField_ksoezjr8)
                                {
                                    // Each timestamp goes through GetDataTime and back through
                                    // Convert.ToDateTime, which parses the text with the current
                                    // culture. The result is a local time without seconds.
                                    ActDateRecordsModels.Add(
                                        new ActDateRecordsModel
                                        {
                                            RecordDate = Convert.ToDateTime(GetDataTime(pre.dateField_kv6bmdvo)),
                                            RecordContent = pre.textField_ksoezjra,
                                            Speaker = pre.textField_ksoezjr9
                                        }
                                    );
                                }
                            }
                            #endregion
                            LogHelper.WriteLog("44", "OP");
                            #region 快递地址信息转换
                            // The shipping address is optional. Blank text gives null, and the
                            // empty AddressInfoModel is then kept.
                            var addressModel2 = string.IsNullOrWhiteSpace(fieldData.addressField_l0qcvpkg) ? null : JsonConvert.DeserializeObject<addressModel>(fieldData.addressField_l0qcvpkg);
                            var RevAddressString = new AddressInfoModel();
                            if (addressModel2 != null)
                            {
                                var regionText2 = addressModel2.regionText;
                                var addressString2 = addressModel2.address;
                                // Missing region levels become "". Example: a regionText with two
                                // entries fills RevProvice and RevCity from them and sets RevArea
                                // to "".
                                RevAddressString = new AddressInfoModel
                                {
                                    RevUserName = fieldData.textField_l0qcvpko,
                                    RevPhnoeNumber = fieldData.textField_l0qcvpkp,
                                    RevProvice = regionText2?.Count() > 0 ? regionText2[0]?.zh_CN ?? "" : "",
                                    RevCity = regionText2?.Count() > 1 ? regionText2[1]?.zh_CN ?? "" : "",
                                    RevArea = regionText2?.Count() > 2 ? regionText2[2]?.zh_CN ?? "" : "",
                                    RevAddress = addressString2,
                                };
                            }
                            #endregion
                            LogHelper.WriteLog("55", "OP");
                            // A null or empty date array gives a start of now and an end of one
                            // day later. The text-to-number fields fall back to 3 for unlisted
                            // text: "外部活动" gives ActJoinType 2, and "现场发放" gives ActGiftSendTypeId
                            // 2.
                            var data = new dataModel
                            {
                                IsFrozenSuccess = fieldData.textField_l0aml0v5 == "是" ? 1 : 0,
                                ActName = fieldData.textField_kse0wt9j,
                                ActCode = fieldData.textField_l0kq7jzv,
                                Number = fieldData.numberField_ksqvywap.ToString(),
                                ActAddress = addressString,
                                EstimatedStart = fieldData.cascadeDateField_l0j5k7nh?.Count() > 0 ? Convert.ToDateTime(GetDataTime(fieldData.cascadeDateField_l0j5k7nh[0])) : DateTime.Now,
                                EstimatedEnd = fieldData.cascadeDateField_l0j5k7nh?.Count() > 0 ? Convert.ToDateTime(GetDataTime(fieldData.cascadeDateField_l0j5k7nh[1])) : DateTime.Now.AddDays(1),
                                ActProvice = regionText?.Count() > 0 ? regionText[0]?.zh_CN ?? "" : "",
                                ActCity = regionText?.Count() > 1 ? regionText[1]?.zh_CN ?? "" : "",
                                ActArea = regionText?.Count() > 2 ? regionText[2]?.zh_CN ?? "" : "",
                                ApplyUserDDID = fieldData.textField_kv09yuhm,
                                TelpTypeName = fieldData.selectField_kw0ctaq6,
                                ActJoinType = fieldData.selectField_kw0d0xd2 == "内部活动" ? 1 : fieldData.selectField_kw0d0xd2 == "外部活动" ? 2 : 3,
                                ActGiftSendTypeId = fieldData.selectField_kvzzsasx == "线上领取" ? 1 : fieldData.selectField_kvzzsasx == "现场发放" ? 2 : 3,//默认不发放
                                ActivityGifts = gifts_All,
                                ActDateRecords = ActDateRecordsModels,
                                AddressInfo = RevAddressString,
                            };
                            LogHelper.WriteLog("55", "OP");
                            // The full request body is logged before it is posted.
                            LogHelper.WriteLog(JsonConvert.SerializeObject(data), "创建活动_上传接口的数据");
                            // The reply's Code is compared below as the string "200", unlike the
                            // numeric Code checks on the ICS stock calls.
                            var resultHttp = HttpRequestHelper.SendPostNew("https://icsapi.example/api/activity/createactivity", JsonConvert.SerializeObject(data), "YOUR_APP_SECRET");
                            LogHelper.WriteLog(JsonConvert.SerializeObject(resultHttp), "创建活动_接口返回");

                            var processInstanceId = item.processInstanceId;

                            // On success, every row for this title is marked synced, whether a
                            // gift row or a "不发放" placeholder. A title with no rows updates
                            // nothing, and the form update still runs.
                            if (resultHttp.Code == "200")
                            {
                                LogHelper.WriteLog("推成功一条成功：" + fieldData.textField_kse0wt9j, "推成功");
                                Console.WriteLine("推成功一条成功：" + fieldData.textField_kse0wt9j);
                                //更改数据库
                                db.Updateable<YD_SyncPromotionMeetingRecord>()
                                                  .SetColumns(it => new YD_SyncPromotionMeetingRecord()
                                                  {
                                                      IsSync = true,
                                                      NoSyncMemo = resultHttp.Msg
                                                  })
                                                  .Where(it => it.Title == item.title)
                                                  .ExecuteCommand();

                                // Writes "是" to the sync field. A failed update is logged and
                                // printed, and the field stays "否".
                                if (processInstanceId != "")
                                {
                                    var cons2 = new Dictionary<string, string>
                                    {
                                        {AppBase.AllCore.field_PMisSync ?? "", "是" },
                                    };
                                    var update = AppBase.PublicOptions.Update(processInstanceId, cons2);
                                    if (!update)
                                    {
                                        LogHelper.WriteLog(fieldData.textField_kse0wt9j + "修改同步状态：失败", "OP");
                                        Console.WriteLine(fieldData.textField_kse0wt9j + "修改同步状态：失败");

                                    }
                                }
                            }
                            else
                            {
                                // On failure, every row for this title is first marked not synced,
                                // and the ICS message is stored.
                                LogHelper.WriteLog("推送失败：" + fieldData.textField_kse0wt9j + "，返回原因：" + resultHttp.Msg, "推失败");
                                Console.WriteLine("推送失败：" + fieldData.textField_kse0wt9j + "，返回原因：" + resultHttp.Msg);
                                //更改数据库
                                db.Updateable<YD_SyncPromotionMeetingRecord>()
                                                  .SetColumns(it => new YD_SyncPromotionMeetingRecord()
                                                  {
                                                      IsSync = false,
                                                      NoSyncMemo = resultHttp.Msg
                                                  })
                                                  .Where(it => it.Title == item.title)
                                                  .ExecuteCommand();
                                // A reply whose Msg contains "编号已经存在" is handled like success: the
                                // form field and the rows are set to synced, as the stored memo
                                // records. The result of this Update is not checked. A null Msg
                                // throws into the per-instance catch.
                                if (resultHttp.Msg.Contains("编号已经存在"))
                                {
                                    var cons2 = new Dictionary<string, string>
                                    {
                                        {AppBase.AllCore.field_PMisSync ?? "", "是" },
                                    };
                                    AppBase.PublicOptions.Update(processInstanceId, cons2);
                                    db.Updateable<YD_SyncPromotionMeetingRecord>()
                                                  .SetColumns(it => new YD_SyncPromotionMeetingRecord()
                                                  {
                                                      IsSync = true,
                                                      NoSyncMemo = "通过推活动接口返回【编号已经存在】改为已同步的"
                                                  })
                                                  .Where(it => it.Title == item.title)
                                                  .ExecuteCommand();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the title with the message. Rows already updated for this
                            // instance keep their new values.
                            LogHelper.WriteLog(item.title + "：" + ex.Message, "推广会 创建ICS活动");
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Reached only when the context or list call fails, in which case no instance is
                // processed.
                LogHelper.WriteLog(ex.Message, "推广会 创建ICS活动");
            }
        }

        #endregion
    }
}
