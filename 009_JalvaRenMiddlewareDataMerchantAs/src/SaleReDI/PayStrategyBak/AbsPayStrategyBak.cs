/*
 * Writes one sale or return payment row into a payment detail table. CreatePayStrategy picks a
 * subclass from the sum of the platform and shop discount amounts and fills its PayInfo and
 * DBHelper fields. The caller then runs InsertPayInfo, which hands a request to InsertPay or
 * InsertPayBak. Both forward to Insert, which differs only in the target table and sends eight
 * columns as parameters through DBHelper.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using System.Data;
using System.Text;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI.PayStrategyBak
{
    /// <summary>
    /// 退货/支付单的付款策略：CreatePayStrategy 按优惠金额选择子类，InsertPayInfo 写入 PayInfo 的付款行。
    /// InsertPay 写 ma_t_payss_detail，InsertPayBak 写 ma_t_payss_detail_bak，都在 DBHelper 所指的库上执行。
    /// </summary>
    public abstract class AbsPayStrategyBak
    {
        /// <summary>
        /// The request CreatePayStrategy chose the subclass from; InsertPayInfo reads it, so it
        /// must be set before that call.
        /// </summary>
        public MaTPayssDetailReq PayInfo;

        /// <summary>
        /// 执行插入的数据库（由调用的 DI 的 GetDBHelper 传入）
        /// </summary>
        public AbsHelper DBHelper;

        /// <summary>
        /// 平台优惠与商家优惠之和不为 0 时拆成“实付+优惠”两行，否则原样一行
        /// </summary>
        public static AbsPayStrategyBak CreatePayStrategy(MaTPayssDetailReq req, AbsHelper dbHelper)
        {
            AbsPayStrategyBak strategy;
            // Only the sum is tested. Amounts that cancel out, such as platform 5 and shop -5,
            // give 0 and take the default one-row path; 3 and 0 give 3 and take the discount path.
            if (req.PlatformDiscountAmount + req.ShopDiscountAmount != 0)
            {
                strategy = new DiscountPayStrategyBak();
            }
            else
            {
                strategy = new DefaultPayStrategyBak();
            }
            // Both are plain public fields. A strategy built with new instead of this factory must
            // set them itself before InsertPayInfo, or it reads a null request and inserts through
            // a null helper.
            strategy.PayInfo = req;
            strategy.DBHelper = dbHelper;
            return strategy;
        }

        public abstract void InsertPayInfo();

        protected void InsertPay(MaTPayssDetailReq req)
        {
            Insert("ma_t_payss_detail", req);
        }

        protected internal void InsertPayBak(MaTPayssDetailReq req)
        {
            Insert("ma_t_payss_detail_bak", req);
        }

        private void Insert(string tableName, MaTPayssDetailReq req)
        {
            StringBuilder sb = new StringBuilder();
            // Only the table name is spliced into the SQL text, and it comes from InsertPay or
            // InsertPayBak; every value goes in through @-parameters.
            sb.Append("INSERT INTO [" + tableName + "]([sheet_no],");
            sb.Append(@"[pay_way],[pay_amt],[coin_no],[sell_way],
                                    [trade_no],[free_flag],[deduct_jf]
                                     )");
            sb.Append(" values (");
            sb.Append(@"@sheet_no,@pay_way,@pay_amt,
                      @coin_no, @sell_way, @trade_no,@free_flag,@deduct_jf
                      )");

            // Null or whitespace strings are sent as empty strings, and a blank deduct_jf is sent
            // as "0", so no string parameter is null; pay_amt goes as a decimal exactly as given.
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                 new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@pay_way",Value=string.IsNullOrWhiteSpace(req.PayWay)?"":req.PayWay},
                 new DbPars{ SqlDbType=SqlDbType.Decimal,ParameterName="@pay_amt",Value=req.PayAmt},
                 new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@coin_no",Value=string.IsNullOrWhiteSpace(req.CoinNo)?"":req.CoinNo},
                 new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@sell_way",Value=string.IsNullOrWhiteSpace(req.SellWay)?"":req.SellWay},
                 new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@trade_no",Value=string.IsNullOrWhiteSpace(req.TradeNo)?"":req.TradeNo},
                 new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@free_flag",Value=string.IsNullOrWhiteSpace(req.FreeFlag)?"":req.FreeFlag},
                 new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@deduct_jf",Value=string.IsNullOrWhiteSpace(req.DeductJf)?"0":req.DeductJf}
             };
            DBHelper.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);
        }
    }

    /// <summary>
    /// 无优惠：原样写一行
    /// </summary>
    public class DefaultPayStrategyBak : AbsPayStrategyBak
    {
        public override void InsertPayInfo()
        {
            // Same product list as DiscountPayStrategyBak: these codes write the backup table.
            string productCode = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
            // Product codes in this list send the row to ma_t_payss_detail_bak; any other code
            // writes ma_t_payss_detail.
            if (productCode == "27"
                || productCode == "2"
                || productCode == "9"
                || productCode == "24"
                || productCode == "5"
                || productCode == "10")
            {
                InsertPayBak(PayInfo);
            }
            else
            {
                InsertPay(PayInfo);
            }
        }
    }
}
