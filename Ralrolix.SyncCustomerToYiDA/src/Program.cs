/*
 * Pushes customer records from the SqlSugar database into three Yida forms (distribution, channel
 * and terminal customers), then updates the Yida copies of their contacts. Main runs the three
 * syncs in a fixed order, each with its own outer catch. Distribution reconciles the whole form by
 * customer code, adding, updating and deleting instances. Channel and terminal add only customers
 * not yet flagged IsSyncYida, after checking Yida for them, and then re-send flagged customers
 * changed within a recent window. The IsSyncYida flag, written back to the customer row after a
 * successful add, is the state that carries over between runs.
 */
using ZENDARIX.Project.Data;
using ZENDARIX.Project.Dtos;
using ZENDARIX.Project.Dtos.世达;
using ZENDARIX.Project.Utils;
using ZENDARIX.Project.Utils.Log;
using Newtonsoft.Json;
using SqlSugar;
using System;
using System.Collections.Generic;
//宜搭
using AppBase;
using System.Linq;

namespace Ralrolix.SyncCustomerToYiDA
{
    class Program
    {
        /// <summary>
        /// Runs the three syncs in sequence. Each catches its own exceptions, so a failure in one
        /// still lets the next one run.
        /// </summary>
        static void Main(string[] args)
        {
            System.Console.WriteLine("同步开始");
            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "同步客户开始");
            System.Console.WriteLine("正在同步客户数据到宜搭，请勿关闭！");

            //同步分销客户
            LogHelper.WriteLog("分销：", "OP");
            // Distribution runs first and is the only sync that deletes Yida instances.
            SyncDistributionCustomerToYida();

            //同步渠道客户
            LogHelper.WriteLog("渠道：", "OP");
            // The channel sync reloads distribution customers only to fill in each channel
            // customer's distributor name.
            SyncChannelCustomerToYida();

            //同步终端客户
            LogHelper.WriteLog("终端：", "OP");
            // The terminal sync uses the shortest change window, one day.
            SyncTerminalCustomerToYida();
            // Only a label is written to the OP log here; nothing runs between it and the end
            // timestamp.
            LogHelper.WriteLog("测试：", "OP");

            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "同步客户结束");
            System.Console.WriteLine("同步完成");
            // Exits with code 0 however the syncs went.
            Environment.Exit(0);
        }
        /// <summary>
        /// Copies every DV_StageTask with BuId 60 into new rows with BuId 62, replacing one word in
        /// the Task text. It prints the count and waits for Enter before inserting, so the run can
        /// be stopped before anything is written.
        /// </summary>
        public static void test()
        {
            SqlSugarContext SqlsugarContext = new SqlSugarContext();
            using (SqlSugarClient _db = SqlsugarContext.DbContext)
            {
                var updateList = _db.Queryable<DV_StageTask>().Where(w => w.BuId == 60).ToList();
                System.Console.WriteLine("要复制的数量：" + updateList.Count());
                System.Console.ReadLine();
                // All copies share one creation time.
                var _CreateTime = DateTime.Now;
                foreach (var item in updateList)
                {
                    var model = new DV_StageTask
                    {
                        CreateTime = _CreateTime,
                        Ps = item.Ps,
                        BuId = 62,
                        IdType = item.IdType,
                        IdStage = item.IdStage,
                        Task = item.Task.Replace("Fastora", "Tolvex"),
                        Percentage = item.Percentage,
                        Memo = item.Memo,
                    };
                    // Inserts one row per source task; only successful inserts are printed.
                    int num = _db.Insertable(model).ExecuteCommand();
                    if (num > 0)
                    {
                        System.Console.WriteLine("成功");
                    }
                }
            }
        }

        #region 基础资料
        #region 公共
        /// <summary>
        /// Shape used to deserialize searchFormDatas responses. Json.NET matches property names
        /// case-insensitively by default, so formdata binds to formData in the JSON.
        /// </summary>
        public class resultData
        {
            public dataes result { get; set; }
            public bool success { get; set; }
        }
        public class dataes
        {
            /// <summary>
            /// data is null when the response carries no result data.
            /// </summary>
            public List<dataModel> data { get; set; }
            public int totalCount { get; set; }
            public int currentPage { get; set; }
        }
        public class dataModel
        {
            public string formInstId { get; set; }
            public formdataModel formdata { get; set; }
        }
        public class formdataModel
        {
            /// <summary>
            /// Same field id as AllCore.field_custCode. It is the only form value read back from
            /// Yida.
            /// </summary>
            public string textField_kv0cmg9c { get; set; }
        }
        /// <summary>
        /// Pairs a Yida form instance id with the customer code stored in it, so that updates and
        /// deletes can address that instance.
        /// </summary>
        public class idcodeModel
        {
            public string yidaId { get; set; }
            public string code { get; set; }
        }
        #endregion 公共
        /// <summary>
        /// Does a full reconciliation of distribution customers. It reads every instance of the
        /// Yida distribution form, then adds database customers whose code is missing there,
        /// updates those present on both sides, deletes Yida instances whose code is not in the
        /// database, and finally pushes the already-synced contacts of the updated customers.
        /// </summary>
        public static void SyncDistributionCustomerToYida()
        {
            try
            {
                SqlSugarContext SqlsugarContext = new SqlSugarContext();
                using (SqlSugarClient _db = SqlsugarContext.DbContext)
                {
                    // Id of the 分销/直供 customer type, falling back to 0 when the lookup yields
                    // null.
                    decimal typeId = _db.Queryable<BA_SysEnType>().Where(w => w.Describe == "客户类型" && w.Name == "分销/直供")?.First()?.Id ?? 0;
                    // Lookup tables are loaded whole so that the per-customer name lookups below
                    // run in memory.
                    var sysAreaList = _db.Queryable<BA_SysArea>().ToList();
                    var personList = _db.Queryable<OR_Person>().ToList();
                    var sysEnTypeList = _db.Queryable<BA_SysEnType>().ToList();
                    var sysroles = _db.Queryable<AC_SysRoles>().ToList();
                    // Every distribution customer is compared, flagged or not. IsSyncYida does not
                    // decide the work here.
                    var customerList = _db.Queryable<CUS_Customer>().Where(w => w.CustomerTypeId == typeId).ToList();
                    //统计yida数据
                    bool continueSearch = true;//是否循环
                    int pageIndex = 1;
                    // Collects code and instance id for every Yida instance across all pages.
                    List<idcodeModel> codeListList = new List<idcodeModel>();
                    while (continueSearch)
                    {
                        // The assignment inside the call also overwrites the shared static
                        // AllCore.pageindex with the current page before passing it.
                        var jsonData = JsonConvert.DeserializeObject<resultData>(PublicOptions.GetListDetails(AllCore.formid_distributionCust, AllCore.pageindex = pageIndex.ToString(), AllCore.pageSize));
                        // A response without result makes this line throw. The outer catch then
                        // ends the whole distribution sync before any change is written.
                        var codeList = jsonData.result.data;
                        // A non-empty page is recorded and the page number advanced. An empty page
                        // ends the loop at the check below.
                        if (codeList.Count() != 0)
                        {
                            foreach (var item in codeList)
                            {
                                codeListList.Add(new idcodeModel
                                {
                                    yidaId = item.formInstId,
                                    code = item.formdata.textField_kv0cmg9c,
                                });
                            }
                            pageIndex++;
                        }

                        if (codeList.Count() == 0) { continueSearch = false; }
                    }
                    // Sets are compared by customer code. For example, database codes A and B
                    // against Yida codes B and C give add A, update B and delete C.
                    var codeListData = customerList.Select(s => s.CusCode).ToList();
                    var codeListListData = codeListList.Select(s => s.code).ToList();
                    var addCodeList = codeListData.Where(w => !codeListListData.Contains(w)).ToList();
                    // Codes present on both sides are updated on every run, whether or not their
                    // data changed.
                    var updateCodeList = codeListData.Where(w => codeListListData.Contains(w)).ToList();
                    // If Yida holds several instances with one code, the delete pass reaches each
                    // of them, while an update reaches only the first one found.
                    var deleteCodeList = codeListListData.Where(w => !codeListData.Contains(w)).ToList();

                    // The counts are printed before any change is made.
                    System.Console.WriteLine("添加数量" + addCodeList.Count());
                    System.Console.WriteLine("更新数量" + updateCodeList.Count());
                    System.Console.WriteLine("删除数量" + deleteCodeList.Count());

                    // The try wraps each customer's body, so an error on one customer is logged
                    // and the loop moves on to the next.
                    foreach (var cust in customerList)
                    try
                    {
                        //省
                        var province = cust?.Province != null && cust?.Province != 0 ? sysAreaList.FirstOrDefault(w => w.Id == cust.Province)?.Name ?? "" : "";
                        //市
                        var city = cust?.City != null && cust?.City != 0 ? sysAreaList.FirstOrDefault(w => w.Id == cust.City)?.Name ?? "" : "";
                        //业务员工号
                        var salesRepresentativeNo = personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.PsnNum ?? "";
                        //业务员
                        var salesRepresentativer = personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.Name ?? "";
                        //状态
                        var status = cust?.Status == true ? "启用" : "停用";
                        //客户性质
                        var nature = sysEnTypeList.FirstOrDefault(f => f.Id == cust?.Nature)?.Name ?? "";
                        // The business division name comes from AC_SysRoles, not from the type
                        // table.
                        var bu = sysroles.FirstOrDefault(f => f.Id == cust.BusinessDivision)?.Name ?? "";
                        //区域
                        var area = sysEnTypeList.FirstOrDefault(f => f.Id == cust.AreaId)?.Name ?? "";
                        //添加
                        if (addCodeList.Contains(cust.CusCode))
                        {
                            // Keys are Yida field ids. Nulls become empty strings so that every
                            // field is sent, and an empty database value blanks the matching Yida
                            // field.
                            Dictionary<string, string> dic = new Dictionary<string, string>
                            {
                                 //通过键值对明确json数据结构
                                {AllCore.field_custCode??"", cust.CusCode??""},                  //客户代码
                                {AllCore.field_custName??"", cust.CompanyName??""},              //客户名称
                                {AllCore.field_province??"", province??""},                      //省
                                {AllCore.field_custSAPCode??"", cust.SAPCode??""},               //SAP客户代码
                                {AllCore.field_salesUserId??"", salesRepresentativeNo ??""},      //业务员
                                {AllCore.field_salesName??"", salesRepresentativer??""},          //业务员姓名
                                {AllCore.field_custState??"", status??""},                       //客户状态
                                {AllCore.field_custCity??"", city??""},                          //市
                                {AllCore.field_custArea??"", area??""},                          //客户管理区域
                                {AllCore.field_custAddress??"", cust.Address??""},                //客户地址
                                {AllCore.field_custNature??"", nature??""},                       //客户性质
                                {AllCore.field_custPhone??"", cust.Tel??""},                      //客户电话
                                {AllCore.field_custBu??"", bu??""},                               //事业部
                                {AllCore.field_custPostCode??"", cust.PostCode??""},              //邮编
                            };
                            // Returns the new instance id, or an empty string when the insert
                            // failed.
                            string result = PublicOptions.Add(AllCore.formid_distributionCust, dic);
                            if (result != "")
                            {
                                // The flag is set only after Yida accepted the insert, and then
                                // the whole customer row is written back.
                                cust.IsSyncYida = true;
                                _db.Updateable(cust).ExecuteCommand();
                                System.Console.WriteLine("添加一条成功：" + cust.CompanyName);
                                LogHelper.WriteLog("添加一条成功：" + cust.CompanyName, "OP");
                            }
                        }
                        //更新
                        if (updateCodeList.Contains(cust.CusCode))
                        {
                            System.Console.WriteLine(cust.CusCode);
                            // Same field set as the add. The instance id comes from the paged list
                            // gathered above.
                            Dictionary<string, string> dic = new Dictionary<string, string>
                            {
                                {AllCore.field_custCode??"", cust.CusCode??""},                  //客户代码
                                {AllCore.field_custName??"", cust.CompanyName??""},              //客户名称
                                {AllCore.field_province??"", province??""},                      //省
                                {AllCore.field_custSAPCode??"", cust.SAPCode??""},               //SAP客户代码
                                {AllCore.field_salesUserId??"", salesRepresentativeNo ??""},      //业务员
                                {AllCore.field_salesName??"", salesRepresentativer??""},          //业务员姓名
                                {AllCore.field_custState??"", status??""},                       //客户状态
                                {AllCore.field_custCity??"", city??""},                          //市
                                {AllCore.field_custArea??"", area??""},                          //客户管理区域
                                {AllCore.field_custAddress??"", cust.Address??""},                //客户地址
                                {AllCore.field_custNature??"", nature??""},                       //客户性质
                                {AllCore.field_custPhone??"", cust.Tel??""},                      //客户电话
                                {AllCore.field_custBu??"", bu??""},                               //事业部
                                {AllCore.field_custPostCode??"", cust.PostCode??""},              //邮编
                            };
                            //宜搭客户数据Id
                            var yidId = codeListList?.FirstOrDefault(f => f.code == cust.CusCode)?.yidaId ?? "";
                            // A missing instance id becomes an empty string, which Post still
                            // sends because it drops only null values.
                            var res = PublicOptions.Update(yidId, dic);
                            System.Console.WriteLine(res);
                            // On success IsSyncYida is set again even if it was already true, and
                            // the row is written back.
                            if (res)
                            {
                                cust.IsSyncYida = true;
                                _db.Updateable(cust).ExecuteCommand();
                                System.Console.WriteLine("编辑一条成功：" + cust.CompanyName);
                                LogHelper.WriteLog("编辑一条成功：" + cust.CompanyName, "OP");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the code and the message are logged. Changes for this customer that
                        // came before the failure stay as they are.
                        LogHelper.WriteLog(cust.CusCode + "同步出错：" + ex.Message, "同步分销客户数据到宜搭");
                    }
                    //删除
                    foreach (var code in codeListList)
                    {
                        // Iterates over Yida instances rather than codes, so every instance
                        // carrying a removed code is deleted.
                        if (deleteCodeList.Contains(code.code))
                        {
                            // The delete touches only Yida; nothing in the database changes.
                            bool res = PublicOptions.Delete(code.yidaId);
                            if (res)
                            {
                                System.Console.WriteLine("删除一条成功：" + code.code);
                                LogHelper.WriteLog("删除一条成功：" + code.code, "OP");
                            }
                        }
                    }

                    //客户联系人
                    var updateCustList = _db.Queryable<CUS_Customer>().Where(f => updateCodeList.Contains(f.CusCode)).ToList();
                    // Ids of customers present on both sides; only their contacts are pushed.
                    var idcust = updateCustList.Select(s => s.Id).ToList();
                    // Only contacts already flagged as synced are considered. No contacts are
                    // created in Yida here.
                    var contactsList = _db.Queryable<CUS_Contacts>().Where(w => w.IsSyncYida == true && idcust.Contains(w.IdCustomer)).ToList();
                    foreach (var contacts in contactsList)
                    {
                        //bu
                        var bu = sysroles.FirstOrDefault(f => f.Id == contacts.IdDivision)?.Name ?? "";
                        var cust = updateCustList.FirstOrDefault(f => f.Id == contacts.IdCustomer);
                        // Status, salesperson and area on each contact copy the customer's current
                        // values, so a customer edit also reaches its contacts.
                        var status = cust?.Status == true ? "启用" : "停用";
                        var salesRepresentativer = cust != null ? personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.Name ?? "" : "";
                        var salesRepresentativeNo = cust != null ? personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.PsnNum ?? "" : "";
                        //区域
                        var area = cust != null ? sysEnTypeList.FirstOrDefault(f => f.Id == cust.AreaId)?.Name ?? "" : "";
                        // cust is null only when no reloaded customer matches the contact's
                        // IdCustomer, and such contacts are skipped.
                        if (contacts.IsSyncYida && cust != null)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>
                            {
                                {AllCore.field_buName??"", bu??""},                                 //事业部
                                {AllCore.field_companyName??"", cust?.CompanyName??""},                        //客户名称
                                {AllCore.field_companyCode??"", cust?.CusCode??""},               //客户代码
                                {AllCore.field_contactName??"", contacts.Name??""},                         //联系人
                                {AllCore.field_contactPhone??"", contacts.MobilePhone??""},                 //联系电话
                                {AllCore.field_email??"", contacts.Mail??""},           //邮箱
                                {AllCore.field_contactState??"", status??""},                          //客户状态
                                {AllCore.field_sales??"", salesRepresentativer??""},                            //业务员姓名
                                {AllCore.field_contactSalesUserId??"", salesRepresentativeNo??""},                   //业务员
                                {AllCore.field_area??"", area??""},            //客户管理区域
                            };
                            // Only contacts holding a stored Yida instance id are updated. A
                            // flagged contact without one is passed over without any log entry.
                            if (contacts.YidaId != "" && contacts.YidaId != null)
                            {
                                bool res = PublicOptions.Update(contacts.YidaId, dic);
                                System.Console.WriteLine(res);
                                if (res) 
                                {
                                    System.Console.WriteLine("客户的联系人编辑一条成功：" + contacts.Name);
                                    LogHelper.WriteLog("需要更新的分销客户的联系人编辑一条成功：" + contacts.Name, "OP");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-customer try, such as the paging query or the
                // contact pass, and logs the full exception.
                LogHelper.WriteLog(ex.ToString(), "同步分销客户数据到宜搭");
            }



        }
        /// <summary>
        /// Handles channel customers incrementally. Customers not yet flagged are added if Yida
        /// does not find them. Flagged customers changed in the last ten days are then overwritten
        /// in Yida, followed by their synced contacts. No instances are deleted here.
        /// </summary>
        public static void SyncChannelCustomerToYida()
        {
            try
            {
                SqlSugarContext SqlsugarContext = new SqlSugarContext();
                using (SqlSugarClient _db = SqlsugarContext.DbContext)
                {
                    // The distribution type id is needed because a channel customer's Distributor
                    // points at a distribution customer, whose name is sent.
                    decimal typeId1 = _db.Queryable<BA_SysEnType>().Where(w => w.Describe == "客户类型" && w.Name == "分销/直供")?.First()?.Id ?? 0;
                    var sysAreaList = _db.Queryable<BA_SysArea>().ToList();
                    var personList = _db.Queryable<OR_Person>().ToList();
                    var customerList = _db.Queryable<CUS_Customer>().Where(w => w.CustomerTypeId == typeId1).ToList();

                    decimal typeId2 = _db.Queryable<BA_SysEnType>().Where(w => w.Describe == "客户类型" && w.Name == "渠道")?.First()?.Id ?? 0;
                    // Only customers not yet flagged as synced are candidates for adding.
                    var customerList2 = _db.Queryable<CUS_Customer>().Where(w => w.CustomerTypeId == typeId2 && w.IsSyncYida != true).ToList();
                    var sysEnTypeList = _db.Queryable<BA_SysEnType>().ToList();
                    var sysroles = _db.Queryable<AC_SysRoles>().ToList();
                    foreach (var cust in customerList2)
                    {
                        // A province or city id of 0 or null is treated as unset and gives an
                        // empty name.
                        var province = cust?.Province != null && cust?.Province != 0 ? sysAreaList.FirstOrDefault(w => w.Id == cust.Province)?.Name ?? "" : "";
                        //市
                        var city = cust?.City != null && cust?.City != 0 ? sysAreaList.FirstOrDefault(w => w.Id == cust.City)?.Name ?? "" : "";
                        //业务员工号
                        var salesRepresentativeNo = personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.PsnNum ?? "";
                        //业务员
                        var salesRepresentativer = personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.Name ?? "";
                        //状态
                        var status = cust?.Status == true ? "启用" : "停用";
                        //客户性质
                        var nature = sysEnTypeList.FirstOrDefault(f => f.Id == cust?.Nature)?.Name ?? "";
                        var bu = sysroles.FirstOrDefault(f => f.Id == cust.BusinessDivision)?.Name ?? "";
                        //区域
                        var area = sysEnTypeList.FirstOrDefault(f => f.Id == cust.AreaId)?.Name ?? "";
                        //经销商 
                        var distributor = customerList.FirstOrDefault(f => f.Id == cust.Distributor)?.CompanyName ?? "";

                        //查询客户是否存在于 宜搭
                        var dic1 = new Dictionary<string, object>
                            {
                                 {AllCore.field_custCode??"", cust.CusCode},                  //客户代码
                                {AllCore.field_custName??"", cust.CompanyName},              //客户名称
                            };
                        // The existence check sends both code and name as search conditions and
                        // reads only the first page of up to 100 matches.
                        var dataModel = JsonConvert.DeserializeObject<resultData>(PublicOptions.GetListDetails(AllCore.formid_channelCust, dic1, "1", "100"))?.result?.data;
                        // A failed search also gives null here and leads to an add attempt. Any
                        // match counts as present, and the customer is then only flagged, without
                        // its data being sent to Yida.
                        if (dataModel == null || dataModel?.Count() == 0)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>
                            {
                                 //通过键值对明确json数据结构
                                {AllCore.field_custCode??"", cust.CusCode??""},                  //客户代码
                                {AllCore.field_custName??"", cust.CompanyName??""},              //客户名称
                                {AllCore.field_province??"", province??""},                      //省
                                {AllCore.field_custDistributor??"", distributor??""},            //经销商
                                {AllCore.field_custSAPCode??"", cust.SAPCode??""},               //SAP客户代码
                                {AllCore.field_salesUserId??"", salesRepresentativeNo ??""},      //业务员
                                {AllCore.field_salesName??"", salesRepresentativer??""},          //业务员姓名
                                {AllCore.field_custState??"", status??""},                       //客户状态
                                {AllCore.field_custCity??"", city??""},                          //市
                                {AllCore.field_custArea??"", area??""},                          //客户管理区域
                                {AllCore.field_custAddress??"", cust.Address??""},                //客户地址
                                {AllCore.field_custNature??"", nature??""},                       //客户性质
                                {AllCore.field_custPhone??"", cust.Tel??""},                      //客户电话
                                {AllCore.field_custBu??"", bu??""},                               //事业部
                                {AllCore.field_custPostCode??"", cust.PostCode??""},              //邮编
                            };
                            // A failed add leaves the customer unflagged, so the next run tries it
                            // again.
                            string result = PublicOptions.Add(AllCore.formid_channelCust, dic);
                            if (result != "")
                            {
                                cust.IsSyncYida = true;
                                _db.Updateable(cust).ExecuteCommand();
                                System.Console.WriteLine("添加一条成功：" + cust.CompanyName);
                                LogHelper.WriteLog("添加一条成功：" + cust.CompanyName, "OP");
                            }
                        }
                        else
                        {
                            cust.IsSyncYida = true;
                            _db.Updateable(cust).ExecuteCommand();
                        }
                    }
                    //需要更新的客户
                    var nowTime = DateTime.Now.AddDays(-10);
                    // Customers that are flagged and whose UpdateTime falls within the last ten
                    // days are sent again on every run in that window, whether or not Yida already
                    // holds the same values.
                    var needUpdate = _db.Queryable<CUS_Customer>().Where(w => w.CustomerTypeId == typeId2 && w.IsSyncYida == true && w.UpdateTime > nowTime).ToList();
                    foreach (var cust in needUpdate)
                    {
                        System.Console.WriteLine(cust.CusCode);
                        var province = cust?.Province != null && cust?.Province != 0 ? sysAreaList.FirstOrDefault(w => w.Id == cust.Province)?.Name ?? "" : "";
                        //市
                        var city = cust?.City != null && cust?.City != 0 ? sysAreaList.FirstOrDefault(w => w.Id == cust.City)?.Name ?? "" : "";
                        //业务员工号
                        var salesRepresentativeNo = personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.PsnNum ?? "";
                        //业务员
                        var salesRepresentativer = personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.Name ?? "";
                        //状态
                        var status = cust?.Status == true ? "启用" : "停用";
                        //客户性质
                        var nature = sysEnTypeList.FirstOrDefault(f =>f.Id == cust.Nature.GetValueOrDefault())?.Name ?? "";
                        var bu = sysroles.FirstOrDefault(f => f.Id == cust.BusinessDivision)?.Name ?? "";
                        //区域
                        var area = sysEnTypeList.FirstOrDefault(f => f.Id == cust.AreaId)?.Name ?? "";
                        //经销商 
                        var distributor = customerList.FirstOrDefault(f => f.Id == cust.Distributor)?.CompanyName ?? "";

                        // Unlike the terminal form, this dictionary also carries the distributor
                        // name.
                        Dictionary<string, string> dic = new Dictionary<string, string>
                            {//通过键值对明确json数据结构
                                {AllCore.field_custCode??"", cust.CusCode??""},                  //客户代码
                                {AllCore.field_custName??"", cust.CompanyName??""},              //客户名称
                                {AllCore.field_province??"", province??""},                      //省
                                {AllCore.field_custDistributor??"", distributor??""},            //经销商
                                {AllCore.field_custSAPCode??"", cust.SAPCode??""},               //SAP客户代码
                                {AllCore.field_salesUserId??"", salesRepresentativeNo ??""},      //业务员
                                {AllCore.field_salesName??"", salesRepresentativer??""},          //业务员姓名
                                {AllCore.field_custState??"", status??""},                       //客户状态
                                {AllCore.field_custCity??"", city??""},                          //市
                                {AllCore.field_custArea??"", area??""},                          //客户管理区域
                                {AllCore.field_custAddress??"", cust.Address??""},                //客户地址
                                {AllCore.field_custNature??"", nature??""},                       //客户性质
                                {AllCore.field_custPhone??"", cust.Tel??""},                      //客户电话
                                {AllCore.field_custBu??"", bu??""},                               //事业部
                                {AllCore.field_custPostCode??"", cust.PostCode??""},              //邮编
                            };
                        //查询客户是否存在于 宜搭
                        var dic1 = new Dictionary<string, object>
                            {
                                 {AllCore.field_custCode??"", cust.CusCode},                  //客户代码
                            };
                        // Looks the instance up by code alone, whereas the add path searched on
                        // code and name.
                        var dataModel = JsonConvert.DeserializeObject<resultData>(PublicOptions.GetListDetails(AllCore.formid_channelCust, dic1, "1", "100"))?.result?.data;
                        // Takes the first match. When there is none, yidaId is null and Post
                        // leaves formInstId out of the request.
                        var yidaId = dataModel?.FirstOrDefault()?.formInstId;
                        // This loop has no per-customer try. An exception here ends the remaining
                        // channel updates and the contact pass, and lands in the outer catch.
                        var res = PublicOptions.Update(yidaId, dic);
                        System.Console.WriteLine(res);
                        // Success is only logged; the customer's flag was already set.
                        if (res)
                        {
                            System.Console.WriteLine("编辑一条成功：" + cust.CompanyName);
                            LogHelper.WriteLog("编辑一条成功：" + cust.CompanyName, "OP");
                        }
                    }
                    //客户联系人
                    var idcust = needUpdate.Select(s => s.Id).ToList();
                    // Contacts are limited to customers in needUpdate that are already flagged as
                    // synced.
                    var contactsList = _db.Queryable<CUS_Contacts>().Where(w => w.IsSyncYida == true && idcust.Contains(w.IdCustomer)).ToList();
                    foreach (var contacts in contactsList)
                    {
                        //bu
                        var bu = sysroles.FirstOrDefault(f => f.Id == contacts.IdDivision)?.Name ?? "";
                        var cust = needUpdate.FirstOrDefault(f => f.Id == contacts.IdCustomer);
                        var status = cust?.Status == true ? "启用" : "停用";
                        var salesRepresentativer = cust != null ? personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.Name ?? "" : "";
                        var salesRepresentativeNo = cust != null ? personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.PsnNum ?? "" : "";
                        //区域
                        var area = cust != null ? sysEnTypeList.FirstOrDefault(f => f.Id == cust.AreaId)?.Name ?? "" : "";
                        if (contacts.IsSyncYida && cust != null)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>
                            {
                                {AllCore.field_buName??"", bu??""},                                 //事业部
                                {AllCore.field_companyName??"", cust?.CompanyName??""},                        //客户名称
                                {AllCore.field_companyCode??"", cust?.CusCode??""},               //客户代码
                                {AllCore.field_contactName??"", contacts.Name??""},                         //联系人
                                {AllCore.field_contactPhone??"", contacts.MobilePhone??""},                 //联系电话
                                {AllCore.field_email??"", contacts.Mail??""},           //邮箱
                                {AllCore.field_contactState??"", status??""},                          //客户状态
                                {AllCore.field_sales??"", salesRepresentativer??""},                            //业务员姓名
                                {AllCore.field_contactSalesUserId??"", salesRepresentativeNo??""},                   //业务员
                                {AllCore.field_area??"", area??""},            //客户管理区域
                            };
                            // Console trace printed for each contact that reaches the update step.
                            System.Console.WriteLine("11");
                            // Only contacts with a stored Yida instance id are updated.
                            if (contacts.YidaId != "" && contacts.YidaId != null)
                            {
                                bool res = PublicOptions.Update(contacts.YidaId, dic);
                                System.Console.WriteLine(res);
                                if (res)
                                {
                                    System.Console.WriteLine("客户的联系人编辑一条成功：" + contacts.Name);
                                    LogHelper.WriteLog("需要更新的渠道客户的联系人编辑一条成功：" + contacts.Name, "OP");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception for anything that escaped the loops above.
                LogHelper.WriteLog(ex.ToString(), "同步渠道客户数据到宜搭");
            }
        }
        /// <summary>
        /// Follows the channel pattern with these differences: Yida is matched by code alone, no
        /// SAP code or distributor is sent, failed adds and edits are logged, and each update has
        /// its own try. The update window is one day.
        /// </summary>
        public static void SyncTerminalCustomerToYida()
        {

            try
            {
                SqlSugarContext SqlsugarContext = new SqlSugarContext();
                using (SqlSugarClient _db = SqlsugarContext.DbContext)
                {
                    // Id of the 终端 customer type, 0 when the lookup yields null.
                    decimal typeId3 = _db.Queryable<BA_SysEnType>().Where(w => w.Describe == "客户类型" && w.Name == "终端")?.First()?.Id ?? 0;
                    var sysAreaList = _db.Queryable<BA_SysArea>().ToList();
                    var personList = _db.Queryable<OR_Person>().ToList();
                    // Only terminal customers not yet flagged are checked for adding.
                    var customerList2 = _db.Queryable<CUS_Customer>().Where(w => w.CustomerTypeId == typeId3 && w.IsSyncYida != true).ToList();
                    var sysEnTypeList = _db.Queryable<BA_SysEnType>().ToList();
                    var sysroles = _db.Queryable<AC_SysRoles>().ToList();
                    foreach (var cust in customerList2)
                    {
                        System.Console.WriteLine("name：：" + cust.CompanyName);
                        var dic1 = new Dictionary<string, object>
                            {
                                 {AllCore.field_custCode??"", cust.CusCode},                  //客户代码
                            };
                        // Searches the terminal form by customer code only. The first page of up
                        // to 100 rows decides whether the customer is present.
                        var dataModel = JsonConvert.DeserializeObject<resultData>(PublicOptions.GetListDetails(AllCore.formid_terminalCust, dic1, "1", "100"))?.result?.data;
                        // Display values are computed only when an add is needed. A customer
                        // already present costs one search and one database write.
                        if (dataModel == null || dataModel?.Count() == 0)
                        {
                            System.Console.WriteLine("宜搭不存在此客户");
                            //省
                            var province = cust?.Province != null && cust?.Province != 0 ? sysAreaList.FirstOrDefault(w => w.Id == cust.Province)?.Name ?? "" : "";
                            //市
                            var city = cust?.City != null && cust?.City != 0 ? sysAreaList.FirstOrDefault(w => w.Id == cust.City)?.Name ?? "" : "";
                            //业务员工号
                            var salesRepresentativeNo = personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.PsnNum ?? "";
                            //业务员
                            var salesRepresentativer = personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.Name ?? "";
                            //状态
                            var status = cust?.Status == true ? "启用" : "停用";
                            //客户性质
                            var nature = sysEnTypeList.FirstOrDefault(f => f.Id == cust?.Nature)?.Name ?? "";
                            var bu = sysroles.FirstOrDefault(f => f.Id == cust.BusinessDivision)?.Name ?? "";
                            //区域
                            var area = sysEnTypeList.FirstOrDefault(f => f.Id == cust.AreaId)?.Name ?? "";
                            // No SAP code or distributor field here, unlike the distribution and
                            // channel forms.
                            Dictionary<string, string> dic = new Dictionary<string, string>
                            {
                                 //通过键值对明确json数据结构
                                {AllCore.field_custCode??"", cust.CusCode??""},                  //客户代码
                                {AllCore.field_custName??"", cust.CompanyName??""},              //客户名称
                                {AllCore.field_province??"", province??""},                      //省
                                {AllCore.field_salesUserId??"", salesRepresentativeNo ??""},      //业务员
                                {AllCore.field_salesName??"", salesRepresentativer??""},          //业务员姓名
                                {AllCore.field_custState??"", status??""},                       //客户状态
                                {AllCore.field_custCity??"", city??""},                          //市
                                {AllCore.field_custArea??"", area??""},                          //客户管理区域
                                {AllCore.field_custAddress??"", cust.Address??""},                //客户地址
                                {AllCore.field_custNature??"", nature??""},                       //客户性质
                                {AllCore.field_custPhone??"", cust.Tel??""},                      //客户电话
                                {AllCore.field_custBu??"", bu??""},                               //事业部
                                {AllCore.field_custPostCode??"", cust.PostCode??""},              //邮编
                            };
                            string result = PublicOptions.Add(AllCore.formid_terminalCust, dic);
                            if (result != "")
                            {
                                cust.IsSyncYida = true;
                                _db.Updateable(cust).ExecuteCommand();
                                System.Console.WriteLine("添加一条成功：" + cust.CompanyName);
                                LogHelper.WriteLog("添加一条成功：" + cust.CompanyName, "OP");
                            }
                            else 
                            {
                                // The failure is logged and the customer stays unflagged, so it is
                                // retried next run.
                                System.Console.WriteLine("添加一条失败：" + cust.CompanyName);
                                LogHelper.WriteLog("添加一条失败：" + cust.CompanyName, "OP");
                            }
                        }
                        else 
                        {
                            // Already in Yida: only the local flag is set, and this branch does
                            // not refresh the Yida data.
                            cust.IsSyncYida = true;
                            _db.Updateable(cust).ExecuteCommand();
                        }
                    }
                    //需要更新的客户
                    var nowTime = DateTime.Now.AddDays(-1);
                    // One-day window: flagged terminal customers whose UpdateTime is later than
                    // now minus 24 hours.
                    var needUpdate = _db.Queryable<CUS_Customer>().Where(w => w.CustomerTypeId == typeId3 && w.IsSyncYida == true && w.UpdateTime > nowTime).ToList();
                    foreach (var cust in needUpdate)
                    {
                        // Each update has its own try, so one failing customer stops neither the
                        // rest nor the contact pass.
                        try
                        {
                            //省
                            var province = cust?.Province != null && cust?.Province != 0 ? sysAreaList.FirstOrDefault(w => w.Id == cust.Province)?.Name ?? "" : "";
                            //市
                            var city = cust?.City != null && cust?.City != 0 ? sysAreaList.FirstOrDefault(w => w.Id == cust.City)?.Name ?? "" : "";
                            //业务员工号
                            var salesRepresentativeNo = personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.PsnNum ?? "";
                            //业务员
                            var salesRepresentativer = personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.Name ?? "";
                            //状态
                            var status = cust?.Status == true ? "启用" : "停用";
                            //客户性质
                            var nature = sysEnTypeList.FirstOrDefault(f => f.Id == cust.Nature)?.Name ?? "";
                            var bu = sysroles.FirstOrDefault(f => f.Id == cust.BusinessDivision)?.Name ?? "";
                            //区域
                            var area = sysEnTypeList.FirstOrDefault(f => f.Id == cust.AreaId)?.Name ?? "";
                            Dictionary<string, string> dic = new Dictionary<string, string>
                            {
                                 //通过键值对明确json数据结构
                                {AllCore.field_custCode??"", cust.CusCode??""},                  //客户代码
                                {AllCore.field_custName??"", cust.CompanyName??""},              //客户名称
                                {AllCore.field_province??"", province??""},                      //省
                                {AllCore.field_salesUserId??"", salesRepresentativeNo ??""},      //业务员
                                {AllCore.field_salesName??"", salesRepresentativer??""},          //业务员姓名
                                {AllCore.field_custState??"", status??""},                       //客户状态
                                {AllCore.field_custCity??"", city??""},                          //市
                                {AllCore.field_custArea??"", area??""},                          //客户管理区域
                                {AllCore.field_custAddress??"", cust.Address??""},                //客户地址
                                {AllCore.field_custNature??"", nature??""},                       //客户性质
                                {AllCore.field_custPhone??"", cust.Tel??""},                      //客户电话
                                {AllCore.field_custBu??"", bu??""},                               //事业部
                                {AllCore.field_custPostCode??"", cust.PostCode??""},              //邮编
                            };

                            var dic1 = new Dictionary<string, object>
                            {
                                 {AllCore.field_custCode??"", cust.CusCode},                  //客户代码
                            };
                            // Resolves the instance by code on every update, since terminal
                            // instance ids are not stored locally.
                            var dataModel = JsonConvert.DeserializeObject<resultData>(PublicOptions.GetListDetails(AllCore.formid_terminalCust, dic1, "1", "100"))?.result?.data;
                            var yidaId = dataModel?.FirstOrDefault()?.formInstId;
                            // A null yidaId leaves formInstId out of the request, and the failed
                            // edit is then logged by the else branch.
                            var res = PublicOptions.Update(yidaId, dic);
                            if (res)
                            {
                                System.Console.WriteLine("编辑一条成功：" + cust.CompanyName);
                                LogHelper.WriteLog("编辑一条成功：" + cust.CompanyName, "OP");
                            }
                            else 
                            {
                                System.Console.WriteLine("编辑一条失败：" + cust.CompanyName);
                                LogHelper.WriteLog("编辑一条失败：" + cust.CompanyName, "OP");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the code and the message are logged, under OP.
                            LogHelper.WriteLog(cust.CusCode+"更新出错：" + ex.Message, "OP");
                        }
                    }

                    //客户联系人
                    var idcust = needUpdate.Select(s => s.Id).ToList();
                    // Covers contacts of every customer in the one-day window, including those
                    // whose own update failed.
                    var contactsList = _db.Queryable<CUS_Contacts>().Where(w => w.IsSyncYida == true && idcust.Contains(w.IdCustomer)).ToList();
                    foreach (var contacts in contactsList)
                    {
                        //bu
                        var bu = sysroles.FirstOrDefault(f => f.Id == contacts.IdDivision)?.Name ?? "";
                        var cust = needUpdate.FirstOrDefault(f => f.Id == contacts.IdCustomer);
                        var status = cust?.Status == true ? "启用" : "停用";
                        var salesRepresentativer = cust != null ? personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.Name ?? "" : "";
                        var salesRepresentativeNo = cust != null ? personList.FirstOrDefault(f => f.Id == cust.SalesRepresentativer)?.PsnNum ?? "" : "";
                        //区域
                        var area = cust != null ? sysEnTypeList.FirstOrDefault(f => f.Id == cust.AreaId)?.Name ?? "" : "";
                        // A contact whose customer is not in needUpdate is skipped.
                        if (contacts.IsSyncYida && cust != null)
                        {
                            Dictionary<string, string> dic = new Dictionary<string, string>
                            {
                                {AllCore.field_buName??"", bu??""},                                 //事业部
                                {AllCore.field_companyName??"", cust?.CompanyName??""},                        //客户名称
                                {AllCore.field_companyCode??"", cust?.CusCode??""},               //客户代码
                                {AllCore.field_contactName??"", contacts.Name??""},                         //联系人
                                {AllCore.field_contactPhone??"", contacts.MobilePhone??""},                 //联系电话
                                {AllCore.field_email??"", contacts.Mail??""},           //邮箱
                                {AllCore.field_contactState??"", status??""},                          //客户状态
                                {AllCore.field_sales??"", salesRepresentativer??""},                            //业务员姓名
                                {AllCore.field_contactSalesUserId??"", salesRepresentativeNo??""},                   //业务员
                                {AllCore.field_area??"", area??""},            //客户管理区域
                            };
                            System.Console.WriteLine("11");
                            if (contacts.YidaId != "" && contacts.YidaId != null)
                            {
                                // Uses the contact's own stored instance id; no search is made in
                                // Yida.
                                bool res = PublicOptions.Update(contacts.YidaId, dic);
                                System.Console.WriteLine(res);
                                if (res)
                                {
                                    System.Console.WriteLine("客户的联系人编辑一条成功：" + contacts.Name);
                                    LogHelper.WriteLog("需要更新的终端客户的联系人编辑一条成功：" + contacts.Name, "OP");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception for failures outside the per-customer try, such as the
                // add loop or the contact pass.
                LogHelper.WriteLog(ex.ToString(), "同步终端客户数据到宜搭");
            }
        }
        #endregion

    }
}
