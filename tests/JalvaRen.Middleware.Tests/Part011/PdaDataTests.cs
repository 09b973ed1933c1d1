/*
 * Tests parts of the PDA data layer with no real server. It covers pay-strategy choice from a
 * payment's discount amounts, and PdaSql building an INSERT statement and its parameters from a
 * request object. It also covers how BaseHttpRequest handles a cloud host that does not answer.
 * Finally, four vip-cost insert classes must read a refusal from a stored procedure's output
 * parameters, which SqlServerStub serves. Only the last test changes the shared connection string,
 * and it restores it in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.InsertVipCost;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Data.PDA.PayStrategy;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Stubs;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part011
{
    public class PdaDataTests
    {
        [Fact]
        public void PayStrategy_DiscountedPaymentsGetTheDiscountStrategy()
        {
            // Both payments are 10 and differ only in the shop discount; 1.5 on its own is enough
            // to switch to the discount strategy.
            var plain = new PosTPayssDetailRequest { pay_amt = 10m, PlatformDiscountAmount = 0m, ShopDiscountAmount = 0m };
            var discounted = new PosTPayssDetailRequest { pay_amt = 10m, PlatformDiscountAmount = 0m, ShopDiscountAmount = 1.5m };

            Assert.IsType<DefaultPayStrategy>(AbstractPayStrategy.CreatePayStrategy(plain));
            Assert.IsType<DiscountPayStrategy>(AbstractPayStrategy.CreatePayStrategy(discounted));
            // The backup table (pos_t_payss_detail_bak) follows the same choice.
            Assert.IsType<DefaultPayStrategyBak>(AbstractPayStrategyBak.CreatePayStrategy(plain));
            Assert.IsType<DiscountPayStrategyBak>(AbstractPayStrategyBak.CreatePayStrategy(discounted));
            // Unset discounts count as none.
            Assert.IsType<DefaultPayStrategy>(AbstractPayStrategy.CreatePayStrategy(new PosTPayssDetailRequest()));
        }

        [Fact]
        public void InsertSql_IsBuiltFromTheRequestWithOneParameterPerColumn()
        {
            // The token and signature are filled in so the test can show they are left out;
            // sup_name is whitespace only.
            var req = new BitClientInfo_InsertRequest { supcust_no = "C001", sup_name = "  ", access_token = "t", sig = "s" };

            // Parameter names carry an @ prefix, which is stripped here to get the column names
            // passed to InsertSql.
            var pars = PdaSql.RequestPars(req);
            var names = pars.Select(p => p.ParameterName.Substring(1)).ToArray();
            string sql = PdaSql.InsertSql("bi_t_supcust_info", names);

            // The token and signature are not columns; blank text is written as "".
            Assert.DoesNotContain("access_token", names);
            Assert.DoesNotContain("sig", names);
            Assert.Equal("C001", pars.Single(p => p.ParameterName == "@supcust_no").Value);
            Assert.Equal("", pars.Single(p => p.ParameterName == "@sup_name").Value);
            // region_no appears right after supcust_no although the request never set it, so
            // properties that were not set still become columns.
            Assert.StartsWith("INSERT INTO [bi_t_supcust_info]([supcust_no],[region_no],", sql);
            // The values list holds exactly the parameter names in the same order as the columns,
            // so column i binds to parameter i.
            Assert.EndsWith(" values(" + string.Join(",", names.Select(n => "@" + n)) + ")", sql);
        }

        /// <summary>
        /// Probe passes "shop-key" to the base constructor; the Url check below shows the class
        /// name becoming the last path segment and the key becoming the ShopKey query value.
        /// </summary>
        private class Probe : BaseHttpRequest
        {
            public Probe() : base("shop-key")
            {
            }
        }

        [Fact]
        public void CloudRequest_UnreachableHostGivesAFailedResultInsteadOfThrowing()
        {
            var probe = new Probe();

            // The call must come back with a result object instead of throwing when the host does
            // not answer.
            var result = probe.GetBossData2<object, string>(new { x = 1 });

            Assert.EndsWith("/api/PDA/PDAApi/Probe?ShopKey=shop-key", probe.Url);
            Assert.False(result.Success);
            Assert.Equal("-9", result.StatusNo);
        }

        /// <summary>
        /// Each type is created through Activator.CreateInstance, so each needs a public
        /// parameterless constructor and must derive from AbsInsertVipCostDI.
        /// </summary>
        [Theory]
        [InlineData(typeof(InsertVipCostCXDI))]
        [InlineData(typeof(InsertVipCostWXDI))]
        [InlineData(typeof(InsertVipCostYDDI))]
        [InlineData(typeof(InsertVipCostYSZYDI))]
        public void VipCost_RefusedByTheProcedure_IsNotReportedAsPaid(Type di)
        {
            string dir = Path.Combine(Path.GetTempPath(), "vipcost-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The procedure's answer sets output @ret to "0" and gives a message in @msg; the test
            // expects that message to come back unchanged as the result's Message.
            File.WriteAllText(Path.Combine(dir, "ss_pr_insert_vip_cost.json"), "{\"output\":{\"@ret\":\"0\",\"@msg\":\"余额不足\"}}");
            string conn = SystemCacheHelper.Current.ConnectionString;
            using (var stub = new SqlServerStub(0, dir))
            {
                SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                try
                {
                    // PayAmt 5 is more than the balance "3" carried encrypted in EncryptBalance,
                    // which matches the refusal the stub returns.
                    var req = new VipPayInfoRequest { CardNo = "V01", BranchNo = "0001", CashierNo = "1001", PayAmt = 5m, OrderNo = "S01", EncryptBalance = SecurityUtil2.EncryptDES("3", "<DESKEY>") };

                    var result = ((AbsInsertVipCostDI)Activator.CreateInstance(di)).ToInsertVipCost(req);

                    // A refusal by the procedure must not come back with StatusNo "-100".
                    Assert.NotEqual("-100", result.StatusNo);
                    Assert.Equal("余额不足", result.Message);
                }
                finally
                {
                    SystemCacheHelper.Current.ConnectionString = conn;
                }
            }
            Directory.Delete(dir, true);
        }
    }
}
