/*
 * Pushes non-sales promotion-meeting approval forms from a workflow form service into ICS in three
 * passes that Main runs in order: freezing gift stock for running approvals, releasing it for
 * refused ones, and creating ICS activities. Each pass lists form instances whose status field
 * still reads "否", handles each instance inside its own try/catch, and writes "是" back to the form
 * when done so later runs skip it. The YD_SyncPromotionMeetingRecord table carries state between
 * passes: freezing writes one row per title and gift, releasing marks rows returned, and creation
 * marks a title's rows synced. Freeze and create requests are mirrored to a test ICS environment
 * whose replies are only logged.
 */
using AppBase;
using DingTalk.Api.Response;
using HH.Dingtalk.Core;
using HH.Dingtalk.Core.AccessToken;
using ZENDARIX.Project.Data;
using ZENDARIX.Project.Dtos.世达;
using ZENDARIX.Project.Utils.Http;
using ZENDARIX.Project.Utils.Log;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Ralrolix.UpPromotionMeetingToICS_NoSales
{
    /// <summary>
    /// Holds the three passes plus the JSON shapes of the form data and of the ICS request bodies.
    /// </summary>
    class Program
    {

        /// <summary>
        /// 返回该时间戳的日期
        /// </summary>
        /// <param name="datestamps">时间戳</param>
        /// <returns></returns>
        public static string GetDataTime(string datestamps)
        {
            // Takes a millisecond Unix timestamp as text and returns it in local time to the
            // minute. For example, "0" becomes "1970-01-01 08:00" on a UTC+8 machine. Callers
            // parse the text back with Convert.ToDateTime, so seconds are dropped.
            return DateTime.UnixEpoch.AddMilliseconds(Convert.ToDouble(datestamps)).ToLocalTime().ToString("yyyy-MM-dd HH:mm");//精确到分
        }

        /// <summary>
        /// Freezing runs before release and creation, so records written by the freeze pass are
        /// visible to the later passes in the same run. The exit code is 0 whatever the passes
        /// logged.
        /// </summary>
        static void Main(string[] args)
        {
            #region
            Console.WriteLine("同步开始");
            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), $"宜搭OA【推广会_非销售】同步到ICS——（冻结、还原、创建） 开始");
            Console.WriteLine("正在同步，推广会及其他活动-非销售，请勿关闭！");
            LogHelper.WriteLog($"**********冻结*********", "OP");
            DongjieICSStock();
            LogHelper.WriteLog($"**********还原*********", "OP");
            ReturnICSStock();
            LogHelper.WriteLog($"**********创建*********", "OP");
            UploadPromotionMeeting();
            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), $"宜搭OA【推广会_非销售】同步到ICS——（冻结、还原、创建） 结束");
            Console.WriteLine("同步完成");
            Environment.Exit(0);
            #endregion
        }


        /// <summary>
        /// 冻结ICS库存
        /// </summary>
        public static void DongjieICSStock()
        {
            // Freezes ICS stock for each gift line of running approval instances and records the
            // outcome per gift. A failed freeze terminates the approval and notifies the applicant
            // through DingTalk.
            try
            {
                SqlSugarContext sqlSugarContext = new SqlSugarContext();
                using (SqlSugar.SqlSugarClient db = sqlSugarContext.DbContext)
                {
                    LogHelper.WriteLog("进入冻结", "OP");
                    // Without a production token, the whole freeze pass returns before any
                    // instance is read.
                    HttpRequestHelper.getTokenModel tokenData = HttpRequestHelper.GetICSToken();
                    LogHelper.WriteLog("获取ICS token", "OP");
                    string ICStoken = "";
                    // This production token authorizes every freeze call of the run.
                    if (tokenData.Code == 200)
                    {
                        ICStoken = tokenData.JsonData.Token;//做ICS权限的凭证
                    }
                    else
                    {
                        LogHelper.WriteLog($"获取token失败", "OP");
                        return;
                    }

                    LogHelper.WriteLog("获取ICS token 2", "testToken");
                    /*冻结前先用测试机冻结库存，先只记录日志*/
                    HttpRequestHelper.getTokenModel tokenDataTest = HttpRequestHelper.GetICSToken_Test();
                    // The test token is optional. When it is missing, only the mirrored test
                    // freezes below are skipped.
                    string ICStokenTest = "";
                    LogHelper.WriteLog("testToken code:" + tokenDataTest?.Code, "testToken");
                    if ((tokenDataTest?.Code ?? 0) == 200)
                    {
                        ICStokenTest = tokenDataTest?.JsonData?.Token ?? "";//做ICS权限的凭证
                    }
                    else
                    {
                        LogHelper.WriteLog($"获取token失败", "testToken");
                    }

                    LogHelper.WriteLog("11", "OP");
                    /*冻结：待审批冻结的推广会、其他*/
                    var dongjie = new Dictionary<string, object>
                    {
                        { AppBase.AllCore.field_Dongjie_NoSales ?? "","否" }
                    };
                    // Fetches running instances of the form whose freeze-status field is still
                    // "否". A null or empty result skips the loop.
                    retModel SQRresultRunning = JsonConvert.DeserializeObject<retModel>(PublicOptions.GetListDetails_ProcessToRunning(AppBase.AllCore.formid_PMFormId_NoSales, dongjie));
                    LogHelper.WriteLog("22", "OP");
                    List<dataAllModel> dataRunning = SQRresultRunning?.result?.data;
                    if (dataRunning != null && dataRunning?.Count() > 0)
                    {
                        LogHelper.WriteLog("22", "OP");
                        // The try/catch sits inside the loop, so an exception on one instance ends
                        // only that instance; a non-numeric skuid at long.Parse is one example.
                        // Gifts already frozen for that instance keep their records.
                        foreach (var item in dataRunning)
                        try
                        {
                            fieldDataModel fieldData = item.data;
                            LogHelper.WriteLog($"++++++++++{fieldData.textField_l0kqak3l}++++++++++", "OP");
                            List<idnameModel> idnames = new List<idnameModel>();
                            // Gift lines from both gift tables are merged into one list. Rows
                            // whose name is exactly "" are left out, while null names are kept.
                            if (fieldData.tableField_ksodbx1i?.Count() > 0)
                            {
                                foreach (var pre in fieldData.tableField_ksodbx1i)
                                {
                                    // The comparison is exact, so a name made only of spaces still
                                    // counts as a gift line.
                                    if (pre.textField_l0ndxogv != "")
                                    {
                                        idnames.Add(new idnameModel
                                        {
                                            skuid = pre.selectField_l07w4czr_id,
                                            Name = pre.textField_l0ndxogv,
                                            count = pre.numberField_ksodbx1e,
                                        });
                                    }
                                }
                            }
                            // Lines from the second table are appended after those of the first,
                            // keeping form order.
                            if (fieldData.tableField_kzzb56bv?.Count() > 0)
                            {
                                foreach (var pre in fieldData.tableField_kzzb56bv)
                                {
                                    if (pre.textField_l0ndxogw != "")
                                    {
                                        idnames.Add(new idnameModel
                                        {
                                            skuid = pre.selectField_l062vj45_id,
                                            Name = pre.textField_l0ndxogw,
                                            count = pre.numberField_kzzb56bt,
                                        });
                                    }
                                }
                            }
                            // Forms whose gift method is "不发放" take the else branch: no stock is
                            // touched and only a placeholder record is written.
                            if (fieldData.selectField_kvzzsasx != "不发放")
                            {
                                if (idnames != null && idnames?.Count() > 0)
                                {
                                    foreach (var pre in idnames)
                                    {
                                        //查询这条冻结是否成功过了
                                        YD_SyncPromotionMeetingRecord result = db.Queryable<YD_SyncPromotionMeetingRecord>()
                                            .First(f => f.Title == item.title && f.PresentName == pre.Name && f.IsDongjie == true);
                                        // A gift already frozen for this title and name is
                                        // skipped, so reruns do not freeze it twice. A gift whose
                                        // earlier freeze failed is tried again.
                                        if (result == null)
                                        {
                                            // The skuid text must parse as a long. The activity
                                            // code from the form is sent along with the SKU and
                                            // count.
                                            HttpRequestHelper.ICSDongjie dongjies = HttpRequestHelper.ICSDongjieStock(ICStoken, long.Parse(pre.skuid), pre.count, fieldData.textField_l0kqak3l);
                                            LogHelper.WriteLog($"skuid：{pre.skuid}，冻结返回：" + JsonConvert.SerializeObject(dongjies), "冻结");

                                            //冻结测试机
                                            if (ICStokenTest != "")
                                            {
                                                LogHelper.WriteLog("可以获取到测试token", "冻结测试");
                                                // The test-environment reply is logged only and
                                                // affects neither the record nor the approval.
                                                HttpRequestHelper.ICSDongjie dongjiesTest = HttpRequestHelper.ICSDongjieStock_Test(ICStokenTest, long.Parse(pre.skuid), pre.count, fieldData.textField_l0kqak3l);
                                                LogHelper.WriteLog($"skuid：{pre.skuid}，冻结测试返回：" + JsonConvert.SerializeObject(dongjiesTest), "冻结测试");
                                            }

                                            // On success the title-and-name record is inserted, or
                                            // updated if one exists from an earlier failed try,
                                            // with IsDongjie true and the ICS message.
                                            if (dongjies.Code == 200)
                                            {
                                                //这条数据是否留下历史了，防止多次冻结时
                                                var result2 = db.Queryable<YD_SyncPromotionMeetingRecord>()
                                                    .First(f => f.Title == item.title && f.PresentName == pre.Name);
                                                // The lookup ignores IsDongjie, so a record left by
                                                // an earlier failed try is updated rather than
                                                // duplicated.
                                                if (result2 == null)
                                                {
                                                    YD_SyncPromotionMeetingRecord meetingRecord = new YD_SyncPromotionMeetingRecord
                                                    {
                                                        Title = item.title,
                                                        PresentSkuId = pre.skuid,
                                                        PresentName = pre.Name,
                                                        PresentCount = pre.count,
                                                        IsDongjie = true,
                                                        NoDongjieMemo = dongjies.Msg,
                                                    };
                                                    db.Insertable(meetingRecord).ExecuteCommand();
                                                }
                                                else
                                                {
                                                    result2.IsDongjie = true;
                                                    result2.NoDongjieMemo = dongjies.Msg;
                                                    db.Updateable(result2).ExecuteCommand();
                                                }
                                                LogHelper.WriteLog($"冻结成功", "OP");
                                            }
                                            else
                                            {
                                                // On failure the record gets IsDongjie false, which
                                                // blocks the form status update below for this
                                                // title.
                                                LogHelper.WriteLog("冻结失败：" + pre.Name + "：" + pre.count.ToString(), "OP");
                                                //将这次冻结失败的每条数据记录在表里
                                                var result2 = db.Queryable<YD_SyncPromotionMeetingRecord>()
                                                    .First(f => f.Title == item.title && f.PresentName == pre.Name);
                                                if (result2 == null)
                                                {
                                                    YD_SyncPromotionMeetingRecord meetingRecord = new YD_SyncPromotionMeetingRecord
                                                    {
                                                        Title = item.title,
                                                        PresentSkuId = pre.skuid,
                                                        PresentName = pre.Name,
                                                        PresentCount = pre.count,
                                                        IsDongjie = false,
                                                        NoDongjieMemo = dongjies.Msg,
                                                    };
                                                    db.Insertable(meetingRecord).ExecuteCommand();
                                                }
                                                else
                                                {
                                                    result2.IsDongjie = false;
                                                    result2.NoDongjieMemo = dongjies.Msg;
                                                    db.Updateable(result2).ExecuteCommand();
                                                }
                                                //终止流程
                                                TerminateModel TerminateMD = JsonConvert.DeserializeObject<TerminateModel>(PublicOptions.TerminateProcess(item.processInstanceId));
                                                // Termination is requested for each failed gift, so
                                                // an instance with two failing gifts gets two
                                                // requests. The applicant is notified only when
                                                // termination reports success.
                                                if (TerminateMD?.success != true)
                                                {
                                                    LogHelper.WriteLog($"冻结失败" + pre.Name + "，并且 终止审批失败返回：" + TerminateMD?.errorMsg, "OP");
                                                }
                                                else
                                                {
                                                    LogHelper.WriteLog($"冻结失败" + pre.Name + "，并且 终止流程成功！", "OP");
                                                    //发通知
                                                    var title1 = "SAS提醒";
                                                    var text = "由于库存不足，您提交的SAS活动申请【" + fieldData.textField_l0kqak3l + "】审批终止，请知悉";
                                                    // The message goes to the applicant whose id is read
                                                    // from textField_kv09yuhm, using the configured
                                                    // agent id and a fresh access token.
                                                    OapiMessageCorpconversationAsyncsendV2Response responseApply = DingTalks.SendInformation(HH.Dingtalk.Core.AllCore.agentId,
                                                        fieldData.textField_kv09yuhm, title1, text, "", "", AccessToken.GetAccessToken());
                                                    LogHelper.WriteLog("发通知返回：" + JsonConvert.SerializeObject(responseApply), "OP");
                                                }
                                            }
                                        }
                                    }

                                    //1改数据状态
                                    YD_SyncPromotionMeetingRecord result3 = db.Queryable<YD_SyncPromotionMeetingRecord>().First(f => f.Title == item.title && f.IsDongjie == false);
                                    // The freeze-status field is set to "是" only when no record of
                                    // this title has IsDongjie false. One failed gift therefore
                                    // keeps the instance in the "否" list for the next run.
                                    if (result3 == null)
                                    {
                                        var processInstanceId = item.processInstanceId;
                                        // An instance without an id is not updated and stays in
                                        // the "否" list.
                                        if (processInstanceId != "")
                                        {
                                            var updateMD = new Dictionary<string, string>
                                            {
                                                { AppBase.AllCore.field_Dongjie_NoSales ?? "","是"},
                                            };
                                            // A failed status write is only logged. The instance
                                            // then comes back next run, where already-frozen gifts
                                            // are skipped.
                                            bool update = PublicOptions.Update(processInstanceId, updateMD);
                                            if (!update)
                                            {
                                                LogHelper.WriteLog((fieldData.textField_kse0wt9j + "修冻结步状态：失败"), "OP");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // When the gift method is not "不发放" but there are no usable
                                    // gift lines, nothing is frozen and the form status stays
                                    // unchanged.
                                    LogHelper.WriteLog((fieldData.textField_kse0wt9j + "礼品数量为（0）：" + idnames?.ToString()), "OP");
                                }
                            }
                            else
                            {
                                //插入数据库，方便后续处理
                                YD_SyncPromotionMeetingRecord result3 = db.Queryable<YD_SyncPromotionMeetingRecord>().First(f => f.Title == item.title);
                                // This path never sets the form field, so the instance is listed
                                // again each run. The title check keeps the insert to a single
                                // row.
                                if (result3 == null)
                                {
                                    YD_SyncPromotionMeetingRecord meetingRecord = new YD_SyncPromotionMeetingRecord
                                    {
                                        Title = item.title,
                                        PresentSkuId = "",
                                        PresentName = "",
                                        PresentCount = 0,
                                        IsDongjie = false,
                                        NoDongjieMemo = "不发放",
                                    };
                                    db.Insertable(meetingRecord).ExecuteCommand();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs the instance title with the message and continues with the next
                            // instance.
                            LogHelper.WriteLog(item.title + "：" + ex.Message, "ICS冻结库存 报错");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-instance loop, such as opening the database or
                // querying the instances.
                LogHelper.WriteLog(ex.Message, "ICS冻结库存 报错");
            }
        }

        /// <summary>
        /// 解冻ICS库存
        /// </summary>
        public static void ReturnICSStock()
        {
            // Releases stock frozen for instances whose approval was refused. It works only on
            // gifts that have a successful freeze record not yet marked returned.
            try
            {
                SqlSugarContext sqlSugarContext = new SqlSugarContext();
                using (SqlSugar.SqlSugarClient db = sqlSugarContext.DbContext)
                {
                    HttpRequestHelper.getTokenModel tokenData = HttpRequestHelper.GetICSToken();
                    string ICStoken = "";
                    if (tokenData.Code == 200)
                    {
                        ICStoken = tokenData.JsonData.Token;//做ICS权限的凭证
                    }
                    else
                    {
                        // Unlike the freeze pass, a failed token fetch is only logged and the pass
                        // continues, so the release calls below carry an empty token.
                        LogHelper.WriteLog($"获取token失败", "OP");
                    }

                    /*解冻：还原待审批冻结的推广会、其他*/
                    var returns = new Dictionary<string, object>
                    {
                        { AppBase.AllCore.field_Return_NoSales ?? "","否" }
                    };
                    // Lists refused instances whose return-status field still reads "否".
                    retModel SQRresultRefuse = JsonConvert.DeserializeObject<retModel>(PublicOptions.GetListDetails_ProcessToRefuse(AppBase.AllCore.formid_PMFormId_NoSales, returns));
                    List<dataAllModel> dataRefuse = SQRresultRefuse?.result?.data;
                    if (dataRefuse != null && dataRefuse?.Count() > 0)
                    {
                        foreach (var item in dataRefuse)
                        try
                        {
                            fieldDataModel fieldData = item.data;
                            List<idnameModel> idnames = new List<idnameModel>();
                            // Gift lines are rebuilt from the refused form the same way as in the
                            // freeze pass, so names must match those recorded at freeze time for a
                            // record to be found.
                            if (fieldData.tableField_ksodbx1i?.Count() > 0)
                            {
                                foreach (var pre in fieldData.tableField_ksodbx1i)
                                {
                                    if (pre.textField_l0ndxogv != "")
                                    {
                                        idnames.Add(new idnameModel
                                        {
                                            skuid = pre.selectField_l07w4czr_id,
                                            Name = pre.textField_l0ndxogv,
                                            count = pre.numberField_ksodbx1e,
                                        });
                                    }
                                }
                            }
                            if (fieldData.tableField_kzzb56bv?.Count() > 0)
                            {
                                foreach (var pre in fieldData.tableField_kzzb56bv)
                                {
                                    if (pre.textField_l0ndxogw != "")
                                    {
                                        idnames.Add(new idnameModel
                                        {
                                            skuid = pre.selectField_l062vj45_id,
                                            Name = pre.textField_l0ndxogw,
                                            count = pre.numberField_kzzb56bt,
                                        });
                                    }
                                }
                            }
                            // When the gift method is "不发放", nothing is released and the form
                            // status is left unchanged.
                            if (fieldData.selectField_kvzzsasx != "不发放")
                            {
                                if (idnames != null && idnames?.Count() > 0)
                                {
                                    foreach (var pre in idnames)
                                    {
                                        //查询这条冻结是否成功过了
                                        YD_SyncPromotionMeetingRecord result = db.Queryable<YD_SyncPromotionMeetingRecord>()
                                            .First(f => f.Title == item.title && f.PresentName == pre.Name && f.IsDongjie == true && f.IsReturn != true);
                                        // Only gifts with a successful freeze and no successful
                                        // return are released. Reruns therefore never release a
                                        // gift twice, and gifts that were never frozen are
                                        // skipped.
                                        if (result != null)
                                        {
                                            // The release sends the SKU and count taken from the
                                            // current form, not the count stored with the freeze
                                            // record.
                                            HttpRequestHelper.ICSReturnModel Returns = HttpRequestHelper.ICSReturnStock(ICStoken, long.Parse(pre.skuid), pre.count);
                                            // Success marks the gift returned with the ICS
                                            // message, so the query above no longer selects it.
                                            if (Returns.Code == 200)
                                            {
                                                result.IsReturn = true;
                                                result.NoReturnMemo = Returns.Msg;
                                                db.Updateable(result).ExecuteCommand();
                                                LogHelper.WriteLog($"还原成功", "OP");
                                            }
                                            else
                                            {
                                                // A failed release sets IsReturn false and keeps the
                                                // ICS message, so the gift is tried again on the
                                                // next run.
                                                result.IsReturn = false;
                                                result.NoReturnMemo = Returns.Msg;
                                                db.Updateable(result).ExecuteCommand();
                                                LogHelper.WriteLog("还原失败", "OP");
                                            }
                                        }
                                    }

                                    //1改数据状态
                                    YD_SyncPromotionMeetingRecord result3 = db.Queryable<YD_SyncPromotionMeetingRecord>().First(f => f.Title == item.title && f.IsReturn == false);
                                    // The return-status field becomes "是" only when no record of
                                    // this title has IsReturn false. For example, a title with two
                                    // gifts where one release failed stays in the "否" list.
                                    if (result3 == null)
                                    {
                                        var processInstanceId = item.processInstanceId;
                                        // An instance without an id keeps its "否" status and is
                                        // listed again.
                                        if (processInstanceId != "")
                                        {
                                            var updateMD = new Dictionary<string, string>
                                            {
                                                { AppBase.AllCore.field_Return_NoSales ?? "","是"},
                                            };
                                            bool update = PublicOptions.Update(processInstanceId, updateMD);
                                            if (!update)
                                            {
                                                LogHelper.WriteLog((fieldData.textField_kse0wt9j + "修改还原状态：失败"), "OP");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    LogHelper.WriteLog((fieldData.textField_kse0wt9j + "礼品数量为（0）：" + idnames?.ToString()), "OP");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors in this pass are logged under the same category as the freeze
                            // pass.
                            LogHelper.WriteLog(item.title + "：" + ex.Message, "ICS冻结库存 报错");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.Message, "ICS冻结库存 报错");
            }
        }

        /// <summary>
        /// 上传推广会
        /// </summary>

        public static void UploadPromotionMeeting()
        {
            // Creates an ICS activity for each form instance whose sync-status field is still "否".
            // It then marks the local records and the form according to the production ICS reply.
            try
            {
                SqlSugarContext sqlSugarContext = new SqlSugarContext();
                using (SqlSugar.SqlSugarClient db = sqlSugarContext.DbContext)
                {
                    /*上传推广会申请表*/
                    var dic = new Dictionary<string, object>
                        {
                            { AppBase.AllCore.field_PMisSync_NoSales ?? "","否"}
                        };
                    // Instances are listed through GetListDetails_Process_AMP, filtered on the
                    // sync-status field reading "否".
                    retModel FinishApplyresult2 = JsonConvert.DeserializeObject<retModel>(PublicOptions.GetListDetails_Process_AMP(AppBase.AllCore.formid_PMFormId_NoSales, dic));
                    List<dataAllModel> FinishApplydata2 = FinishApplyresult2?.result?.data;
                    // The count of instances this run will push goes to the log.
                    if (FinishApplydata2 != null && FinishApplydata2?.Count() > 0)
                    {
                        LogHelper.WriteLog("要上传的数据量：" + FinishApplydata2?.Count().ToString(), "OP");
                        foreach (var item in FinishApplydata2)
                        try
                        {
                            fieldDataModel fieldData = item.data;
                            // The activity address is a JSON string holding a detail address and a
                            // province-city-district list. A missing value throws here and ends
                            // this instance in the catch below.
                            var regionText = JsonConvert.DeserializeObject<addressModel>(fieldData.addressField_kv6bmdvk);
                            var regionText2 = regionText.regionText;
                            var address = regionText.address;
                            List<ActivityGiftsModel> giftList = new List<ActivityGiftsModel>();
                            // Gifts are sent only when the method is not "不发放". Otherwise
                            // ActivityGifts is an empty list.
                            if (fieldData.selectField_kvzzsasx != "不发放")
                            {
                                if (fieldData.tableField_ksodbx1i?.Count() > 0)
                                {
                                    foreach (var pre in fieldData.tableField_ksodbx1i)
                                    {
                                        if (pre.textField_l0ndxogv != "")
                                        {
                                            giftList.Add(new ActivityGiftsModel
                                            {
                                                GiftName = pre.textField_l0ndxogv,
                                                GiftCode = pre.selectField_l07w4czr_id,
                                                GiftCount = pre.numberField_ksodbx1e,
                                            });
                                        }
                                    }
                                }
                                if (fieldData.tableField_kzzb56bv?.Count() > 0)
                                {
                                    foreach (var pre in fieldData.tableField_kzzb56bv)
                                    {
                                        if (pre.textField_l0ndxogw != "")
                                        {
                                            giftList.Add(new ActivityGiftsModel
                                            {
                                                GiftName = pre.textField_l0ndxogw,
                                                GiftCode = pre.selectField_l062vj45_id,
                                                GiftCount = pre.numberField_kzzb56bt,
                                            });
                                        }
                                    }
                                }
                            }
                            // Each agenda row's timestamp goes through GetDataTime and back to
                            // DateTime, so the record date is local time truncated to the minute.
                            List<ActDateRecordsModel> ActDateRecordList = new List<ActDateRecordsModel>();
                            if (fieldData.tableField_ksoezjr8?.Count() > 0)
                            {
                                foreach (var item1 in fieldData.tableField_ksoezjr8)
                                {
                                    // Convert.ToDateTime parses the formatted local-time text with
                                    // the current culture.
                                    ActDateRecordList.Add(new ActDateRecordsModel
                                    {
                                        RecordDate = Convert.ToDateTime(GetDataTime(item1.dateField_kv6bmdvo)),
                                        RecordContent = item1.textField_ksoezjra,
                                        Speaker = item1.textField_ksoezjr9,
                                    });
                                }
                            }
                            Console.WriteLine(JsonConvert.SerializeObject(ActDateRecordList));

                            // The delivery address is optional. When it is blank, AddressInfo
                            // stays a new object with every field null, receiver name and phone
                            // included.
                            var addresses = string.IsNullOrWhiteSpace(fieldData.addressField_l0qcvpkg) ? null : JsonConvert.DeserializeObject<addressModel>(fieldData.addressField_l0qcvpkg);
                            AddressInfoModel addressinfo = new AddressInfoModel();
                            if (addresses != null)
                            {
                                var regionTexts = addresses.regionText;
                                var addresss = addresses.address;
                                // regionText entries are taken in order as province, city and
                                // district. A list with two entries gives an empty district.
                                addressinfo = new AddressInfoModel
                                {
                                    RevUserName = fieldData.textField_l0qcvpko,
                                    RevPhnoeNumber = fieldData.textField_l0qcvpkp,
                                    RevProvice = regionTexts?.Count() > 0 ? regionTexts[0]?.zh_CN ?? "" : "",
                                    RevCity = regionTexts?.Count() > 1 ? regionTexts[1]?.zh_CN ?? "" : "",
                                    RevArea = regionTexts?.Count() > 2 ? regionTexts[2]?.zh_CN ?? "" : "",
                                    RevAddress = addresss,
                                };
                            }

                            // The planned period must hold two timestamps, used as start and end.
                            // Activity type maps 内部活动 to 1, 外部活动 to 2 and anything else to 3. Gift
                            // method maps 线上领取 to 1, 现场发放 to 2 and anything else to 3, so "不发放" is
                            // also sent as 3.
                            var md = new dataModel
                            {
                                ActName = fieldData.textField_kse0wt9j,
                                ActCode = fieldData.textField_l0kqak3l,
                                Number = fieldData.numberField_ksqvywap.ToString(),
                                ActAddress = address,
                                EstimatedStart = Convert.ToDateTime(GetDataTime(fieldData.cascadeDateField_l0j5rue3[0])),
                                EstimatedEnd = Convert.ToDateTime(GetDataTime(fieldData.cascadeDateField_l0j5rue3[1])),
                                ActProvice = regionText2?.Count() > 0 ? regionText2[0]?.zh_CN ?? "" : "",
                                ActCity = regionText2?.Count() > 1 ? regionText2[1]?.zh_CN ?? "" : "",
                                ActArea = regionText2?.Count() > 2 ? regionText2[2]?.zh_CN ?? "" : "",
                                ApplyUserDDID = fieldData.textField_kv09yuhm,
                                TelpTypeName = fieldData.selectField_kw0ctaq6,
                                ActJoinType = fieldData.selectField_kw0d0xd2 == "内部活动" ? 1 : fieldData.selectField_kw0d0xd2 == "外部活动" ? 2 : 3,
                                ActGiftSendTypeId = fieldData.selectField_kvzzsasx == "线上领取" ? 1 : fieldData.selectField_kvzzsasx == "现场发放" ? 2 : 3,
                                ActivityGifts = giftList,
                                ActDateRecords = ActDateRecordList,
                                AddressInfo = addressinfo,
                            };
                            LogHelper.WriteLog(JsonConvert.SerializeObject(md), "活动——上传接口的数据");
                            // Only this production reply decides the record and form updates
                            // below.
                            HttpRequestHelper.SendPostNewRetModel resultHttp = HttpRequestHelper.SendPostNew("https://icsapi.example/api/activity/createactivity", JsonConvert.SerializeObject(md), "YOUR_ICS_API_KEY");
                            LogHelper.WriteLog(JsonConvert.SerializeObject(resultHttp), "ICS创建活动接口返回");

                            // Carries the same content as md plus IsFrozenSuccess, which is 1 only
                            // when the form's freeze-step field reads "是". The gift, agenda and
                            // address objects are shared with md.
                            var mdTest = new dataModel_test
                            {
                                IsFrozenSuccess = fieldData.textField_l0aml0v5 == "是" ? 1 : 0,
                                ActName = fieldData.textField_kse0wt9j,
                                ActCode = fieldData.textField_l0kqak3l,
                                Number = fieldData.numberField_ksqvywap.ToString(),
                                ActAddress = address,
                                EstimatedStart = Convert.ToDateTime(GetDataTime(fieldData.cascadeDateField_l0j5rue3[0])),
                                EstimatedEnd = Convert.ToDateTime(GetDataTime(fieldData.cascadeDateField_l0j5rue3[1])),
                                ActProvice = regionText2?.Count() > 0 ? regionText2[0]?.zh_CN ?? "" : "",
                                ActCity = regionText2?.Count() > 1 ? regionText2[1]?.zh_CN ?? "" : "",
                                ActArea = regionText2?.Count() > 2 ? regionText2[2]?.zh_CN ?? "" : "",
                                ApplyUserDDID = fieldData.textField_kv09yuhm,
                                TelpTypeName = fieldData.selectField_kw0ctaq6,
                                ActJoinType = fieldData.selectField_kw0d0xd2 == "内部活动" ? 1 : fieldData.selectField_kw0d0xd2 == "外部活动" ? 2 : 3,
                                ActGiftSendTypeId = fieldData.selectField_kvzzsasx == "线上领取" ? 1 : fieldData.selectField_kvzzsasx == "现场发放" ? 2 : 3,
                                ActivityGifts = giftList,
                                ActDateRecords = ActDateRecordList,
                                AddressInfo = addressinfo,
                            };
                            LogHelper.WriteLog(JsonConvert.SerializeObject(mdTest), "活动——上传接口的数据");
                            // The test-environment reply is logged and otherwise ignored.
                            HttpRequestHelper.SendPostNewRetModel resultHttpTest = HttpRequestHelper.SendPostNew("https://ics-test.example/api/activity/createactivity", JsonConvert.SerializeObject(mdTest), "YOUR_ICS_API_KEY");
                            LogHelper.WriteLog(JsonConvert.SerializeObject(resultHttpTest), "ICS测试环境创建活动接口返回");

                            //活动的流程实例ID
                            var processInstanceId = item.processInstanceId;
                            // ICS reports success with the text "200" in Code.
                            if (resultHttp.Code == "200")
                            {
                                LogHelper.WriteLog("推成功一条成功：" + fieldData.textField_kse0wt9j, "推成功");
                                //3更新此活动在本地更新状态，为同步成功
                                db.Updateable<YD_SyncPromotionMeetingRecord>()        //表名
                                        .SetColumns(it => new YD_SyncPromotionMeetingRecord()       //要改的列名
                                        {
                                            IsSync = true,               //修改值
                                            NoSyncMemo = resultHttp.Msg
                                        })
                                        .Where(it => it.Title == item.title)             //条件
                                        .ExecuteCommand();                                   //执行条件    
                                // The form field is written only when the instance id is not "". A
                                // failed write is logged and printed, and the instance is then
                                // fetched again next run and posted once more.
                                if (processInstanceId != "")
                                {
                                    var updateMD = new Dictionary<string, string>
                                        {
                                            { AppBase.AllCore.field_PMisSync_NoSales ?? "","是"},
                                        };
                                    bool update = PublicOptions.Update(processInstanceId, updateMD);
                                    if (!update)
                                    {
                                        LogHelper.WriteLog((fieldData.textField_kse0wt9j + "修改同步状态：失败"), "OP");
                                        Console.WriteLine(fieldData.textField_kse0wt9j + "修改同步状态：失败");
                                    }
                                }
                            }
                            else
                            {
                                LogHelper.WriteLog("推送失败：" + fieldData.textField_kse0wt9j + "，返回原因：" + resultHttp.Msg, "推失败");
                                Console.WriteLine("推送失败：" + fieldData.textField_kse0wt9j + "，返回原因：" + resultHttp.Msg);

                                // Every record of this title gets IsSync false and the ICS
                                // message. Titles with no record rows are left unchanged.
                                db.Updateable<YD_SyncPromotionMeetingRecord>()       //表名
                                        .SetColumns(it => new YD_SyncPromotionMeetingRecord()       //要改的列名
                                        {
                                            IsSync = false,              //修改值
                                            NoSyncMemo = resultHttp.Msg
                                        })
                                        .Where(it => it.Title == item.title)             //条件
                                        .ExecuteCommand();                                 //执行条件    

                                // A "编号已经存在" reply means ICS already holds this activity code, so
                                // the instance is treated as synced. The form field becomes "是"
                                // and the records are set back to IsSync true with an explanatory
                                // memo.
                                if (resultHttp.Msg.Contains("编号已经存在"))
                                {
                                    var updateMD = new Dictionary<string, string>
                                        {
                                            { AppBase.AllCore.field_PMisSync_NoSales ?? "","是"},
                                        };
                                    // The update result is not checked on this path, and the
                                    // instance id is used as it stands.
                                    PublicOptions.Update(processInstanceId, updateMD);
                                    //修改状态为已同步
                                    db.Updateable<YD_SyncPromotionMeetingRecord>()        //表名
                                    .SetColumns(it => new YD_SyncPromotionMeetingRecord()       //要改的列名
                                    {
                                        IsSync = true,               //修改值
                                        NoSyncMemo = "通过推活动接口返回【编号已经存在】改为已同步的"
                                    })
                                    .Where(it => it.Title == item.title)             //条件
                                    .ExecuteCommand();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The full exception text is logged with the title, and the next
                            // instance is processed.
                            LogHelper.WriteLog(item.title + "：" + ex.ToString(), "推广会 创建ICS活动");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.ToString(), "推广会 创建ICS活动");
            }
        }

        /// <summary>
        /// One entry of a region list. Only zh_CN is read.
        /// </summary>
        public class cityModel
        {
            /// <summary>
            /// 英文
            /// </summary>
            public string en_US { get; set; }
            /// <summary>
            /// 中文
            /// </summary>
            public string zh_CN { get; set; }
        }

        /// <summary>
        /// Shape of an address field's JSON value, used for both the activity address and the
        /// delivery address.
        /// </summary>
        public class addressModel
        {
            /// <summary>
            /// 详细地址
            /// </summary>
            public string address { get; set; }
            /// <summary>
            /// 省市县（区）
            /// </summary>
            public List<cityModel> regionText { get; set; }
        }

        /// <summary>
        /// Values of one form instance, deserialized by property name, so each property name must
        /// match its form component key.
        /// </summary>
        public class fieldDataModel
        {
            /// <summary>
            /// 冻结步推广会审批单（选填）.提交冻结申请步是【是】说明之前已经冻结了，之后的步骤再变成了终止审批的话
            /// </summary>
            public string textField_l0aml0v5 { get; set; }
            /// <summary>
            /// 活动编号.类似：DGH22040017（编号格式：DGH+申请月份+当月ID）
            /// </summary>
            public string textField_l0kqak3l { get; set; }
            /// <summary>
            /// 活动名称
            /// </summary>
            public string textField_kse0wt9j { get; set; }
            /// <summary>
            /// 预计人数
            /// </summary>
            public decimal numberField_ksqvywap { get; set; }
            /// <summary>
            /// 活动地址省市区
            /// </summary>
            public string addressField_kv6bmdvk { get; set; }
            /// <summary>
            /// 预计时间段
            /// </summary>
            public string[] cascadeDateField_l0j5rue3 { get; set; }
            /// <summary>
            /// 收货地址
            /// </summary>
            public string addressField_l0qcvpkg { get; set; }
            /// <summary>
            /// 申请人DD号
            /// </summary>
            public string textField_kv09yuhm { get; set; }
            /// <summary>
            /// Sent unchanged as TelpTypeName in both request bodies.
            /// </summary>
            public string selectField_kw0ctaq6 { get; set; }
            /// <summary>
            /// 活动类型
            /// </summary>
            public string selectField_kw0d0xd2 { get; set; }
            /// <summary>
            /// 礼品发放方式
            /// </summary>
            public string selectField_kvzzsasx { get; set; }
            /// <summary>
            /// 收货人.形式为：文本框（单行）
            /// </summary>
            public string textField_l0qcvpko { get; set; }
            /// <summary>
            /// 收货人联系方式
            /// </summary>
            public string textField_l0qcvpkp { get; set; }
            /// <summary>
            /// 申请赠送礼品表格
            /// </summary>
            public List<presentAModel> tableField_ksodbx1i { get; set; }
            /// <summary>
            /// 申请赠送礼品表格（二）
            /// </summary>
            public List<presentBModel> tableField_kzzb56bv { get; set; }
            /// <summary>
            /// 活动议程表格
            /// </summary>
            public List<programmeModel> tableField_ksoezjr8 { get; set; }
        }

        /// <summary>
        /// One agenda row. dateField_kv6bmdvo holds a millisecond timestamp as text for
        /// GetDataTime.
        /// </summary>
        public class programmeModel
        {
            /// <summary>
            /// 日期
            /// </summary>
            public string dateField_kv6bmdvo { get; set; }
            /// <summary>
            /// 内容 
            /// </summary>
            public string textField_ksoezjra { get; set; }
            /// <summary>
            /// 人/组织
            /// </summary>
            public string textField_ksoezjr9 { get; set; }
        }

        /// <summary>
        /// A row of the first gift table. The id field becomes the ICS skuid, and the name field
        /// decides whether the row is used.
        /// </summary>
        public class presentAModel
        {
            /// <summary>
            /// 礼品选项id.string类型
            /// </summary>
            public string selectField_l07w4czr_id { get; set; }
            /// <summary>
            /// 礼品选项
            /// </summary>
            public string selectField_l07w4czr { get; set; }

            /// <summary>
            /// 礼品名称(附件)
            /// </summary>
            public string textField_l0ndxogv { get; set; }
            /// <summary>
            /// 申请数量
            /// </summary>
            public int numberField_ksodbx1e { get; set; }
        }

        /// <summary>
        /// Plays the same role as presentAModel for the second gift table, with its own field keys.
        /// </summary>
        public class presentBModel
        {
            /// <summary>
            /// 礼品选项id.string类型
            /// </summary>
            public string selectField_l062vj45_id { get; set; }
            /// <summary>
            /// 礼品选项
            /// </summary>
            public string selectField_l062vj45 { get; set; }
            /// <summary>
            /// 礼品名称(附件)
            /// </summary>
            public string textField_l0ndxogw { get; set; }
            /// <summary>
            /// 申请数量
            /// </summary>
            public int numberField_kzzb56bt { get; set; }
        }

        /// <summary>
        /// One form instance in a list reply. Its title, together with a gift name, keys the local
        /// records.
        /// </summary>
        public class dataAllModel
        {
            /// <summary>
            /// Form component values of the instance.
            /// </summary>
            public fieldDataModel data { get; set; }
            /// <summary>
            /// 流程实例ID
            /// </summary>
            public string processInstanceId { get; set; }

            /// <summary>
            /// 流程标题 例:表单标题-申请人-时间 
            /// </summary>
            public string title { get; set; }

            /// <summary>
            /// 流程状态 NEW:新创建 ，RUNNING:处理中 ，TERMINATED:异常结束，COMPLETED:正常完结
            /// </summary>
            public string instanceStatus { get; set; }

            /// <summary>
            /// agree:同意，refuse:拒绝。多人审批同一审批任务时返回审批结果说明：只有审批完成（任务完成）后，该字段才有值
            /// </summary>
            public string approvedResult { get; set; }
        }

        /// <summary>
        /// Result part of a list reply. idCursor is not read in this code.
        /// </summary>
        public class retdataModel
        {
            public decimal idCursor { get; set; }

            public List<dataAllModel> data { get; set; }
        }
        /// <summary>
        /// Envelope of a list reply. The passes read only result.data, not success.
        /// </summary>
        public class retModel
        {
            public retdataModel result { get; set; }

            public bool success { get; set; }
        }

        /// <summary>
        /// Reply to a termination request. Only success true counts as the approval having ended.
        /// </summary>
        public class TerminateModel
        {
            public bool success { get; set; }
            public string errorMsg { get; set; }
        }

        /// <summary>
        /// Body of the production create-activity request. Property names become the JSON keys.
        /// </summary>
        public class dataModel
        {
            public string ActName { get; set; }//是 活动名称 String
            public string ActCode { get; set; }//是 Crm中活动的ActCode String
            public string Number { get; set; }//是 预计人数 Int
            public string ActAddress { get; set; }//是 活动地址 String
            public DateTime EstimatedStart { get; set; }//是 预计开始时间 DateTime
            public DateTime EstimatedEnd { get; set; }//是 预计结束时间 DateTime
            public string ActProvice { get; set; }//是 省 String
            public string ActCity { get; set; }//是 市 String
            public string ActArea { get; set; }//是 区县 String
            public string ApplyUserDDID { get; set; }//是 申请人的DD号 String
            public string TelpTypeName { get; set; }//是 电话类型 String 座机/手机
            public int ActJoinType { get; set; }//是 活动类型类型 Int 1-内部活动 2-外部活动 3-线上活动
            public int ActGiftSendTypeId { get; set; }//是 礼品发放方式 Int 1-线上领取 2-现场发放 3-快递寄送
            public List<ActivityGiftsModel> ActivityGifts { get; set; }
            public List<ActDateRecordsModel> ActDateRecords { get; set; }
            public AddressInfoModel AddressInfo { get; set; }//是 地址信息
        }

        /// <summary>
        /// Body sent to the test environment: the fields of dataModel plus IsFrozenSuccess.
        /// </summary>
        public class dataModel_test
        {
            /// <summary>
            /// NC标识字段是OA 冻结步的是否冻结库存
            /// </summary>
            public int IsFrozenSuccess { get; set; }
            public string ActName { get; set; }//是 活动名称 String
            public string ActCode { get; set; }//是 Crm中活动的ActCode String
            public string Number { get; set; }//是 预计人数 Int
            public string ActAddress { get; set; }//是 活动地址 String
            public DateTime EstimatedStart { get; set; }//是 预计开始时间 DateTime
            public DateTime EstimatedEnd { get; set; }//是 预计结束时间 DateTime
            public string ActProvice { get; set; }//是 省 String
            public string ActCity { get; set; }//是 市 String
            public string ActArea { get; set; }//是 区县 String
            public string ApplyUserDDID { get; set; }//是 申请人的DD号 String
            public string TelpTypeName { get; set; }//是 电话类型 String 座机/手机
            public int ActJoinType { get; set; }//是 活动类型类型 Int 1-内部活动 2-外部活动 3-线上活动
            public int ActGiftSendTypeId { get; set; }//是 礼品发放方式 Int 1-线上领取 2-现场发放 3-快递寄送
            public List<ActivityGiftsModel> ActivityGifts { get; set; }
            public List<ActDateRecordsModel> ActDateRecords { get; set; }
            public AddressInfoModel AddressInfo { get; set; }//是 地址信息
        }

        /// <summary>
        /// A gift line in the create-activity body.
        /// </summary>
        public class ActivityGiftsModel
        {
            public string GiftName { get; set; }//是 礼品名称 String
            public string GiftCode { get; set; }//是 ICS中礼品的Skuid String
            public int GiftCount { get; set; }//是 礼品数量 Int
            /// <summary>
            /// Not assigned anywhere in this code, so it is serialized as null.
            /// </summary>
            public string SpecCode { get; set; }//是 礼品规格编码 String
        }

        /// <summary>
        /// An agenda entry in the create-activity body.
        /// </summary>
        public class ActDateRecordsModel
        {
            public DateTime RecordDate { get; set; }//是 时间 DateTime
            public string RecordContent { get; set; }//是 主题/内容 String
            public string Speaker { get; set; }//是 人/组织 String
        }

        /// <summary>
        /// Receiver details. Every field is null when the form has no delivery address.
        /// </summary>
        public class AddressInfoModel
        {
            public string RevUserName { get; set; }//是 收件人姓名 String
            public string RevPhnoeNumber { get; set; }//是 收件人电话 String
            public string RevProvice { get; set; }//是 省 String
            public string RevCity { get; set; }//是 市 String
            public string RevArea { get; set; }//是 区县（可为空） String
            public string RevAddress { get; set; }//是 详细地址 String
        }

        /// <summary>
        /// A gift line merged from either gift table for the freeze and release passes. Its Name,
        /// together with the instance title, identifies its record.
        /// </summary>
        public class idnameModel
        {
            /// <summary>
            /// 礼品数量 Int
            /// </summary>
            public int count { get; set; }
            /// <summary>
            /// 礼品名称 String
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// ICS中礼品的Skuid String
            /// </summary>
            public string skuid { get; set; }
        }

    }
}
