/*
 * Prices a two-unit basket through BusinessPromotionYS.GetItemPrice, with promotion, member and
 * setting rows served by SqlServerStub from JSON files in a temporary directory. The connection
 * string is pointed at the stub's port and the BufferList caches are cleared, so the engine must
 * load its tables through that connection. The test then checks the computed price, the subtotal
 * and the promotion id. It also checks that the promotion cache now holds the one loaded row. The
 * previous connection string and the caches are restored in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Business.Data.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Promotion;
using JalvaRen.Middleware.Stubs;
using LordaTec.App_Code;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part025
{
    // 云盛 pricing with the promotion engine's tables and the member read from the business database
    // (the SQL Server stand-in, stubs/SqlServerStub.cs, answers each SELECT with its first FROM table's rows).
    public class BusinessPromotionYSTests
    {
        [Fact]
        public void Basket_IsPricedWithThePromotionsAndMemberClassReadFromTheDatabase()
        {
            string dir = Path.Combine(Path.GetTempPath(), "i31-ys-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Gives the promotion row a current OperDate, written as sortable text inside the
            // JSON.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // A special price (PromotionFun 2) for members of class G only (PromotionFlag 2).
            File.WriteAllText(Path.Combine(dir, "PromotionSheetItem.json"), "[{\"Id\":\"PCG\",\"PromotionModel\":\"1\",\"PromotionFun\":\"2\",\"PromotionFlag\":\"2\","
                + "\"VipClsId\":\"G\",\"ItemId\":\"I1\",\"Barcode\":\"690\",\"ThresholdQty\":\"0\",\"PromotionDest\":\"0\",\"Discount\":\"1\",\"PromotionPrice\":\"7\","
                + "\"VipDiscountFlag\":\"0\",\"VipJoinTimesPreDay\":\"0\",\"VipJoinTimesPreMonth\":\"0\",\"StartTime\":\"00:00\",\"EndTime\":\"23:59\",\"E_BrandId\":\"none\","
                + "\"E_ItemClsId\":\"none\",\"E_ItemSupId\":\"none\",\"limitQty\":\"0\",\"Integral\":\"0\",\"OperDate\":\"" + now + "\"}]");
            // Member V1 is in class G, which matches the promotion's VipClsId, so the
            // class-limited price applies.
            File.WriteAllText(Path.Combine(dir, "Vip.json"), "[{\"Id\":\"V1\",\"Balance\":50.0,\"VipClsId\":\"G\",\"PreferentialType\":\"0\"}]");
            File.WriteAllText(Path.Combine(dir, "SysSetting.json"), "[{\"Value\":\"0\"}]");
            // Empty exclusion and contract-price tables mean nothing removes the item from PCG or
            // replaces its price.
            foreach (string empty in new[] { "PromotionOutsideItem", "VipContractPrice" })
                File.WriteAllText(Path.Combine(dir, empty + ".json"), "[]");
            string conn = SystemCacheHelper.Current.ConnectionString;
            using (var stub = new SqlServerStub(0, dir))
            {
                // Connect Timeout 3 limits how long a failed connection to the stub can stall the
                // test.
                SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                // Clearing the caches makes the engine reload its rows through this connection
                // instead of reusing rows left by other tests.
                BufferList.PromotionTable = null;
                BufferList.PromotionOutsideItem = null;
                BufferList.SysSettingDt = null;
                try
                {
                    var item = new Item { item_no = "I1", item_subno = "690", source_price = 10m, sale_qty = 2m };
                    var resp = new BusinessPromotionYS().GetItemPrice(new List<Item> { item }, "B1", "V1");

                    Assert.Equal("0000", resp.code);
                    // Class G gets PCG's price of 7 instead of the source price 10, so the
                    // subtotal is 7 × 2 = 14.
                    Assert.Equal(7m, item.sale_price);
                    Assert.Equal(14m, item.subtotal);
                    Assert.Equal("PCG", item.spec_flowid);
                    Assert.Equal(1, BufferList.PromotionTable.Rows.Count);
                }
                finally
                {
                    SystemCacheHelper.Current.ConnectionString = conn;
                    BufferList.PromotionTable = null;
                    BufferList.PromotionOutsideItem = null;
                }
            }
            // The directory is deleted only after the stub, which was given this directory, has
            // been disposed.
            Directory.Delete(dir, true);
        }
    }
}
