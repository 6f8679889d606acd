/*
 * Entry point of the last-week trace job, plus the models it serializes and a helper that turns a
 * comma list of contact ids into names. Main brackets one LogLastWeekTrace run with start and end
 * timestamps in the log and then exits the process explicitly.
 */
using ZENDARIX.Project.Data;
using ZENDARIX.Project.Dtos.世达;
using ZENDARIX.Project.Utils.Log;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralrolix.GetLastWeekTrace
{
    partial class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("同步开始");
            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "同步开始");
            LogLastWeekTrace();
            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "同步结束");
            Console.WriteLine("同步完成");
            // Exit code 0 is returned whatever the report step did, since LogLastWeekTrace catches
            // its own errors.
            Environment.Exit(0); //退出程序
        }

        /// <summary>
        /// Summary row for one salesperson. Counts and rates are kept as strings, in the form
        /// GetRate produces them. LogLastWeekTrace never sets id, so it serializes as 0.
        /// </summary>
        public class WeeklyPlanExportModel
        {
            /// <summary>
            /// 主键
            /// </summary>
            public decimal id { get; set; }
            /// <summary>
            /// 创建者id
            /// </summary>
            public decimal idCreater { get; set; }
            ///<summary>周报编号</summary>
            public string number { get; set; }
            ///<summary>星期一日期</summary>
            public string mondayDate { get; set; }
            ///<summary>星期天日期</summary>
            public string sundayDate { get; set; }
            ///<summary>创建时间</summary>
            public DateTime createDate { get; set; }
            ///<summary>姓名</summary>
            public string name { get; set; }
            ///<summary>职位</summary>
            public string position { get; set; }
            ///<summary>所属部门</summary>
            public string dept { get; set; }
            ///<summary>业务单元id</summary>
            public decimal buId { get; set; }
            ///<summary>月度累计拜访次数</summary>
            public string monthPD { get; set; }
            ///<summary>年度累计拜访次数</summary>
            public string YTDPD { get; set; }
            ///<summary>年度累计拜访达成率</summary>
            public string YTDRate { get; set; }
            ///<summary>月度累计计划次数</summary>
            public string monthPlan { get; set; }
            ///<summary>月度累计拜访达成率</summary>
            public string monthRate { get; set; }
        }

        /// <summary>
        /// Pairs a date string with a decimal type id.
        /// </summary>
        private class dateTypeModel
        {
            public string date { get; set; }
            public decimal type { get; set; }
        }

        /// <summary>
        /// 请假
        /// </summary>
        public class leaveModel
        {
            public DateTime date { get; set; }
            public string type { get; set; }
            public string reason { get; set; }
        }

        /// <summary>
        /// One visit detail row. LogLastWeekTrace fills date as yyyy-MM-dd and time as HH:mm from
        /// the parsed visit time, and fills visitor with contact names rather than ids.
        /// </summary>
        public class LastWeeklyPlanListModel
        {
            public decimal id { get; set; }
            public string planType { get; set; }
            public string date { get; set; }
            public string time { get; set; }
            ///<summary>地点</summary>
            public string city { get; set; }
            ///<summary>业务单元id</summary>
            public decimal buId { get; set; }
            ///<summary>客户公司</summary>
            public decimal idCustomer { get; set; }
            ///<summary>拜访对象id</summary>
            public string visitor { get; set; }
            ///<summary>拜访阶段</summary>
            public string visitingStage { get; set; }
            ///<summary>预估成单金额（万元）</summary>
            public decimal orderForecast { get; set; }
            ///<summary>订单金额（万元）</summary>
            public decimal orderAmount { get; set; }
            ///<summary>计划外工作情况</summary>
            public string plannedDeviation { get; set; }
            ///<summary>工作小结</summary>
            public string workSummary { get; set; }
            ///<summary>备注</summary>
            public string specialMemo { get; set; }
        }

        /// <summary>
        /// 根据id查找名称
        /// </summary>
        /// <param name="idContactsStr"></param>
        /// <returns></returns>
        public static string getContactsNameStr(string idContactsStr)
        {
            // Opens its own database context on each call, separate from the caller's.
            SqlSugarContext mysqlClient = new SqlSugarContext();
            using (var db = mysqlClient.DbContext)
            {
                // Full-width commas are turned into ASCII commas first so that both separators
                // split. Empty entries from doubled or trailing commas are dropped, so "12，15,"
                // gives 12 and 15.
                string[] user = idContactsStr.Replace("，", ",").Split(',', StringSplitOptions.RemoveEmptyEntries);
                List<string> arry = new List<string>();
                foreach (var item in user)
                {
                    // A non-numeric entry throws here, and the exception reaches the caller's
                    // catch.
                    decimal idd = Convert.ToDecimal(item);
                    // Runs one query per id. A contact with an empty or missing name is left out
                    // of the result.
                    string name = db.Queryable<CUS_Contacts>().First(w => w.Id == idd)?.Name ?? "";
                    if (name != "")
                    {
                        arry.Add(name);
                    }
                }
                // Found names are joined with 、. If no names are found the result is an empty
                // string.
                string newUser = string.Join("、", arry);
                return newUser;
            }
        }
    }
}
