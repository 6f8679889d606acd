/*
 * Seeds goods and category paths in the ProCloud database and BU roles in the SFA database, runs
 * the product sync once, then checks SFA_Product. Goods in layer-4 categories under second path
 * segment 210, 428, 927 or 1002 are expected to be kept, each with its BU role id. Goods under 555
 * or in a layer-3 category are left out. The existing product is updated in place, and the others
 * are inserted.
 */
using System;
using System.Linq;
using Xunit;

namespace SFA.Tests
{
    public class SyncProductTests
    {
        [Fact]
        public void Goods_of_the_four_category_paths_are_inserted_or_updated_with_their_BU()
        {
            Db.Truncate(Db.ProCloud, "dt_article_category", "dt_channel_article_goods");
            Db.Truncate(Db.Sfa, "AC_SysRoles", "SFA_Product");
            Db.Execute(Db.Sfa, "INSERT INTO AC_SysRoles (Id, Name) VALUES (11,'HT'),(12,'PPE'),(13,'AE'),(14,'EC')");
            // Category 5 has a different second segment and category 6 is at layer 3, so OTHER-1
            // and HT-LAYER3 must not appear.
            Db.Execute(Db.ProCloud, @"INSERT INTO dt_article_category (id, class_list, class_layer) VALUES
                (1, ',1,210,2,3,', 4), (2, ',1,428,4,', 4), (3, ',1,927,5,', 4), (4, ',1,1002,6,', 4),
                (5, ',1,555,7,', 4), (6, ',1,210,8,', 3)");
            Db.Execute(Db.ProCloud, @"INSERT INTO dt_channel_article_goods (category_id, goods_no, title, sell_price, zhaiyao, status) VALUES
                (1, 'HT-1', '手套', 12.5, '丁腈', 0), (2, 'PPE-1', '口罩', 3, '', 1), (3, 'AE-1', '扳手', 40, '', 0),
                (4, 'EC-1', '网店套装', 99, '', 0), (5, 'OTHER-1', '其他', 1, '', 0), (6, 'HT-LAYER3', '三级', 1, '', 0)");
            // AE-1 already exists with Id 7 and its own creator, time and Ps; the sync must change
            // its name and BU but keep these.
            Db.Execute(Db.Sfa, @"INSERT INTO SFA_Product (Id, Creater, CreateTime, Ps, BuId, ProductCode, ProductName, State, IsSync)
                VALUES (7, 'someone', '2020-05-06 07:08:09', 1, 0, 'AE-1', '旧名', 0, 1)");

            ProgramRunner.Run("Ralrolix.SyncProduct", "Ralrolix.SyncProduct");

            var products = Db.Rows(Db.Sfa, "SELECT * FROM SFA_Product").ToDictionary(r => (string)r["ProductCode"]);
            Assert.Equal(new[] { "AE-1", "EC-1", "HT-1", "PPE-1" }, products.Keys.OrderBy(k => k));
            // Traced from the seed: goods under ,1,210, get 11, ,1,428, get 12, ,1,927, get 13 and
            // ,1,1002, get 14.
            Assert.Equal(11m, products["HT-1"]["BuId"]);
            Assert.Equal(12m, products["PPE-1"]["BuId"]);
            Assert.Equal(14m, products["EC-1"]["BuId"]);
            Assert.Equal("手套", products["HT-1"]["ProductName"]);
            Assert.Equal(12.5m, products["HT-1"]["ProductPrice"]);
            // Goods status 0 becomes State true, and 1 becomes false.
            Assert.Equal(true, products["HT-1"]["State"]);
            Assert.Equal(false, products["PPE-1"]["State"]);
            // Inserted rows start unsynced, while the updated row keeps its IsSync of 1.
            Assert.Equal(false, products["HT-1"]["IsSync"]);

            var updated = products["AE-1"];
            Assert.Equal(7L, updated["Id"]);
            Assert.Equal(13m, updated["BuId"]);
            Assert.Equal("扳手", updated["ProductName"]);
            Assert.Equal(new DateTime(2020, 5, 6, 7, 8, 9), updated["CreateTime"]);
            Assert.Equal(("someone", true), ((string)updated["Creater"], updated["Ps"]));
            Assert.Equal(true, updated["IsSync"]);
        }
    }
}
