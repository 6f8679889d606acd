/*
 * Copies goods from the product-cloud database into the SFA_Product table of the main database.
 * SyncDataFromProductCloud first reads every layer-4 category whose class_list carries one of four
 * marker ids, then the goods in those categories. In the main database it inserts goods whose
 * goods_no is not yet a ProductCode and overwrites the cloud-sourced columns of those that are.
 * Both passes pick the BuId from AC_SysRoles by role name, according to which marker the goods'
 * category carries. Failures are logged inside the sync, so Main always ends with exit code 0.
 */
using ZENDARIX.Project.Data;
using ZENDARIX.Project.Dtos;
using ZENDARIX.Project.Dtos.世达;
using ZENDARIX.Project.Utils.Log;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralrolix.SyncProduct
{
    class Program
    {
        /// <summary>
        /// Runs one sync pass and exits. The start and end log entries bracket it even when the
        /// sync failed and only logged the exception.
        /// </summary>
        static void Main(string[] args)
        {
            Console.WriteLine("同步开始");
            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "同步开始");

            Console.WriteLine("正在同步产品云数据，请勿关闭！");

            SyncDataFromProductCloud();

            LogHelper.WriteLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "同步结束");

            Console.WriteLine("同步完成");

            Environment.Exit(0);
        }

        /// <summary>
        /// 从产品云同步数据
        /// </summary>
        public static void SyncDataFromProductCloud()
        {
            try
            {
                List<dt_article_category> artcleCategories = new List<dt_article_category>();
                List<dt_channel_article_goods> channelArticleGoods = new List<dt_channel_article_goods>();

                SqlSugarContext proCloud = new SqlSugarContext();
                using (SqlSugarClient dbProCloud = proCloud.ProCloudDbContext)
                {
                    // Markers are matched with their surrounding commas, so ",210," matches the id
                    // 210 in a list like ",1,210,5," but not 2100 or 1210.
                    artcleCategories = dbProCloud.Queryable<dt_article_category>().Where(w => w.class_layer == 4 && (w.class_list.Contains(",210,") || w.class_list.Contains(",428,") || w.class_list.Contains(",927,") || w.class_list.Contains(",1002,"))).ToList();
                    List<decimal> typeIdList = artcleCategories.Select(s => s.id).ToList();

                    // Goods are selected only by category ids from the list above, so every goods
                    // row has its category in artcleCategories.
                    channelArticleGoods = dbProCloud.Queryable<dt_channel_article_goods>().Where(w => typeIdList.Contains(w.category_id)).ToList();
                }

                //新增产品
                SqlSugarContext sysctx = new SqlSugarContext();
                using (SqlSugarClient dbSysRoleContext = sysctx.DbContext)
                {
                    var roleDic = dbSysRoleContext.Queryable<AC_SysRoles>().ToList();
                    List<SFA_Product> sFA_Products = dbSysRoleContext.Queryable<SFA_Product>().ToList();
                    // Codes come from a second read of the same table. A goods row counts as new
                    // exactly when its goods_no is absent from this list.
                    List<string> productCodeList = dbSysRoleContext.Queryable<SFA_Product>().Select(s => s.ProductCode).ToList();

                    //新增
                    List<dt_channel_article_goods> cloudProducts = channelArticleGoods.Where(w => !productCodeList.Contains(w.goods_no)).ToList();

                    // Holds one new SFA_Product per cloud goods row whose code is not yet known
                    // locally. Two cloud rows sharing a goods_no both end up here.
                    List<SFA_Product> addIList = new List<SFA_Product>();
                    foreach (dt_channel_article_goods item in cloudProducts)
                    {
                        // Later checks overwrite earlier ones: a class_list such as ",1,210,428,"
                        // ends with the PPE role id. A role name missing from AC_SysRoles leaves
                        // 0.
                        decimal buId = 0;
                        // This lookup finds its category because the goods were queried by this
                        // list's ids.
                        string typeIdListStr = artcleCategories.FirstOrDefault(w => w.id == item.category_id).class_list;
                        if (typeIdListStr.Contains(",210,"))
                        {
                            buId = roleDic.FirstOrDefault(f => f.Name == "HT")?.Id ?? 0;
                        }
                        if (typeIdListStr.Contains(",428,"))
                        {
                            buId = roleDic.FirstOrDefault(f => f.Name == "PPE")?.Id ?? 0;
                        }
                        if (typeIdListStr.Contains(",927,"))
                        {
                            buId = roleDic.FirstOrDefault(f => f.Name == "AE")?.Id ?? 0;
                        }
                        if (typeIdListStr.Contains(",1002,"))
                        {
                            buId = roleDic.FirstOrDefault(f => f.Name == "EC")?.Id ?? 0;
                        }

                        // State is true only for cloud status 0. IsSync starts false, and Creater
                        // marks the row as coming from the product cloud.
                        addIList.Add(new SFA_Product
                        {
                            Creater = "世达产品云",
                            CreateTime = DateTime.Now,
                            Ps = false,
                            BuId = buId,
                            ProductCode = item.goods_no,
                            ProductName = item.title,
                            ProductInfo = item.zhaiyao,
                            ProductPrice = item.sell_price,
                            State = item.status == 0,
                            IsSync = false,

                        });
                    }

                    // The insert runs even when addIList is empty, and its affected-row count goes
                    // to the log.
                    int addQtyI = dbSysRoleContext.Insertable(addIList).ExecuteCommand();
                    LogHelper.WriteLog("新增数量：" + addQtyI, "OP");

                    //更新
                    List<dt_channel_article_goods> updateCloudProducts = channelArticleGoods.Where(w => productCodeList.Contains(w.goods_no)).ToList();
                    List<SFA_Product> updateIList = new List<SFA_Product>();
                    foreach (dt_channel_article_goods item in updateCloudProducts)
                    {
                        // When several local rows share a ProductCode, the first loaded one
                        // supplies Id and the kept columns.
                        SFA_Product tempProduct = sFA_Products.FirstOrDefault(f => f.ProductCode == item.goods_no);
                        decimal id = tempProduct?.Id ?? 0;
                        decimal buId = 0;
                        string typeIdListStr = artcleCategories.FirstOrDefault(w => w.id == item.category_id).class_list;
                        if (typeIdListStr.Contains(",210,"))
                        {
                            buId = roleDic.FirstOrDefault(f => f.Name == "HT")?.Id ?? 0;
                        }
                        if (typeIdListStr.Contains(",428,"))
                        {
                            buId = roleDic.FirstOrDefault(f => f.Name == "PPE")?.Id ?? 0;
                        }
                        if (typeIdListStr.Contains(",927,"))
                        {
                            buId = roleDic.FirstOrDefault(f => f.Name == "AE")?.Id ?? 0;
                        }
                        if (typeIdListStr.Contains(",1002,"))
                        {
                            buId = roleDic.FirstOrDefault(f => f.Name == "EC")?.Id ?? 0;
                        }

                        // Id 0 means no local product was found for the code, so the goods row is
                        // skipped.
                        if (id != 0) //如果存在相同的产品编码则更新
                        {
                            // Creater, CreateTime, Ps and IsSync are copied from the loaded row so
                            // the whole-entity update keeps them. Only the BU and the cloud fields
                            // change.
                            updateIList.Add(new SFA_Product
                            {
                                Id = id,
                                Creater = tempProduct.Creater,
                                CreateTime = tempProduct.CreateTime,
                                Ps = tempProduct.Ps,
                                BuId = buId,
                                ProductCode = item.goods_no,
                                ProductName = item.title,
                                ProductInfo = item.zhaiyao,
                                ProductPrice = item.sell_price,
                                State = item.status == 0,
                                IsSync = tempProduct.IsSync,
                            });
                        }
                    }
                    // The update is issued only when at least one existing product matched.
                    if (updateIList.Count() > 0)
                    {
                        int upDateQty = dbSysRoleContext.Updateable(updateIList).ExecuteCommand();
                        LogHelper.WriteLog("更新数量：" + upDateQty, "OP");

                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so products inserted before the failure
                // stay inserted.
                LogHelper.WriteLog(ex.ToString(), "同步产品云数据");
            }

        }
    }
}
