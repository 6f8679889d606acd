/*
 * For last week (Monday to Sunday), builds one summary and one list of visit details per
 * salesperson who logged a valid visit that week. Each is written as a JSON line to the 上周跟踪 log
 * instead of being stored. Visits are read once, from the start of the year up to the end of last
 * Sunday, and then narrowed to the week, to the month of last Sunday and to the year for the
 * counts. Names of people, departments, types and areas come from the Loading caches and from
 * tables loaded whole into memory. Any exception is logged and ends the run.
 */
using Newtonsoft.Json;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENDARIX.Project.Data;
using ZENDARIX.Project.Dtos;
using ZENDARIX.Project.Dtos.世达;
using ZENDARIX.Project.Tools.Week;
using ZENDARIX.Project.Utils.Log;

namespace Ralrolix.GetLastWeekTrace
{
    partial class Program
    {
        /// <summary>
        /// 上周（周一至周日）每个业务员的拜访跟踪：周报汇总与拜访明细写入日志
        /// </summary>
        public static void LogLastWeekTrace()
        {
            try
            {
                // Subtracting seven days from this week's Monday gives last week's Monday, and
                // Sunday is six days after it.
                DateTime monday = GetWeek.GetThisWeekMonday().Date.AddDays(-7);
                DateTime sunday = monday.AddDays(6);
                // Month and year bounds are taken from Sunday, so for a week spanning two months
                // the month totals start at the first of Sunday's month.
                DateTime monthStart = new DateTime(sunday.Year, sunday.Month, 1);
                DateTime yearStart = new DateTime(sunday.Year, 1, 1);

                SqlSugarContext sqlSugarContext = new SqlSugarContext();
                using (SqlSugarClient db = sqlSugarContext.DbContext)
                {
                    //本年至上周日的有效拜访
                    var visitList = db.Queryable<DV_DayVisitRecord>().Where(w => w.Ps == true).ToList()
                        .Select(s => new { visit = s, time = Convert.ToDateTime(s.VisitTime) })
                        .Where(w => w.time >= yearStart && w.time < sunday.AddDays(1))
                        .OrderBy(o => o.time).ToList();
                    // The upper bound of the day after Sunday was already applied, so this subset
                    // covers Monday through all of Sunday. visitList is sorted by time, so each
                    // person's details come out in time order.
                    var weekVisitList = visitList.Where(w => w.time >= monday).ToList();
                    // An empty week is only logged. Execution goes on, and the creator loop below
                    // simply has nothing to do.
                    if (weekVisitList.Count() == 0)
                    {
                        LogHelper.WriteLog("上周（" + monday.ToString("yyyy-MM-dd") + "至" + sunday.ToString("yyyy-MM-dd") + "）没有拜访记录", "上周跟踪");
                    }

                    // Loaded whole so that the per-visit lookups below run in memory.
                    var personExtensionList = db.Queryable<OR_PersonExtension>().ToList();
                    var visitStageList = db.Queryable<DV_VisitStage>().ToList();
                    var customerList = db.Queryable<CUS_Customer>().ToList();

                    // A null creator id is grouped as 0.
                    var creaters = weekVisitList.Select(s => s.visit.IdCreater ?? 0).Distinct().ToList();
                    foreach (decimal idCreater in creaters)
                    {
                        // The person may be missing; name, number and department then fall back to
                        // empty text.
                        OR_Person person = Loading.or_person.FirstOrDefault(f => f.Id == idCreater);
                        var personVisits = visitList.Where(w => w.visit.IdCreater == idCreater).ToList();
                        var personWeekVisits = weekVisitList.Where(w => w.visit.IdCreater == idCreater).ToList();
                        // monthPlan counts every valid visit in the month, while monthPD counts
                        // only those with VisitState 2. The month rate is therefore the share of
                        // month visits in that state; the YTD figures do the same over the year.
                        var monthVisits = personVisits.Where(w => w.time >= monthStart).ToList();
                        int monthPD = monthVisits.Count(c => c.visit.VisitState == 2);
                        int YTDPD = personVisits.Count(c => c.visit.VisitState == 2);

                        // number joins Monday formatted as yyyyMMdd with the person's PsnNum.
                        WeeklyPlanExportModel model = new WeeklyPlanExportModel
                        {
                            idCreater = idCreater,
                            number = monday.ToString("yyyyMMdd") + (person?.PsnNum ?? ""),
                            mondayDate = monday.ToString("yyyy-MM-dd"),
                            sundayDate = sunday.ToString("yyyy-MM-dd"),
                            createDate = DateTime.Now,
                            name = person?.Name ?? "",
                            position = personExtensionList.FirstOrDefault(f => f.IdPerson == idCreater)?.PostLevel ?? "",
                            dept = Loading.or_department.FirstOrDefault(f => f.CodeDepartment == person?.CodeDepartment)?.Name ?? "",
                            buId = personWeekVisits.First().visit.BuId,
                            monthPlan = monthVisits.Count().ToString(),
                            monthPD = monthPD.ToString(),
                            monthRate = GetRate(monthPD, monthVisits.Count()),
                            YTDPD = YTDPD.ToString(),
                            YTDRate = GetRate(YTDPD, personVisits.Count()),
                        };

                        List<LastWeeklyPlanListModel> list = new List<LastWeeklyPlanListModel>();
                        foreach (var item in personWeekVisits)
                        {
                            DV_DayVisitRecord visit = item.visit;
                            // The customer's City id is then looked up in the Loading area cache
                            // to get a name. A missing customer or area gives empty text.
                            decimal? city = customerList.FirstOrDefault(f => f.Id == visit.VisitCustomerId)?.City;
                            list.Add(new LastWeeklyPlanListModel
                            {
                                id = visit.Id,
                                planType = Loading.ba_sysentype.FirstOrDefault(f => f.Id == visit.IdVisitType)?.Name ?? "",
                                date = item.time.ToString("yyyy-MM-dd"),
                                time = item.time.ToString("HH:mm"),
                                city = Loading.ba_sysarea.FirstOrDefault(f => f.Id == city)?.Name ?? "",
                                buId = visit.BuId,
                                idCustomer = visit.VisitCustomerId,
                                visitor = string.IsNullOrWhiteSpace(visit.IdContacts) ? "" : getContactsNameStr(visit.IdContacts),
                                visitingStage = visitStageList.FirstOrDefault(f => f.Id == visit.IdVisitStage)?.Name ?? "",
                                orderForecast = visit.PredictAmount ?? 0,
                                orderAmount = visit.OrderAmount ?? 0,
                                plannedDeviation = visit.VisitResult,
                                workSummary = visit.VisitSum,
                                specialMemo = visit.Memo,
                            });
                        }

                        // The summary and its details are logged together as one JSON object per
                        // person.
                        LogHelper.WriteLog(JsonConvert.SerializeObject(new { weeklyPlan = model, planList = list }), "上周跟踪");
                    }
                    // Number of distinct creators, printed once after all of them have been
                    // logged.
                    Console.WriteLine("上周跟踪人数：" + creaters.Count());
                }
            }
            catch (Exception ex)
            {
                // One exception ends the whole report, including persons not yet logged.
                LogHelper.WriteLog(ex.ToString(), "上周跟踪");
            }
        }

        /// <summary>
        /// 达成率，如 66.67%；没有计划时为 0%
        /// </summary>
        private static string GetRate(int done, int plan)
        {
            // Example: 2 done of 3 planned is 200/3 = 66.666…, rounded to 66.67 and shown as
            // 66.67%. 1 of 2 shows 50%, because the 0.## format drops trailing zeros.
            return plan == 0 ? "0%" : Math.Round(done * 100m / plan, 2).ToString("0.##") + "%";
        }
    }
}
