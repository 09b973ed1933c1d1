/*
 * Records how a sales sheet was paid as rows in ma_t_payss_detail. CreatePayStrategy looks at the
 * request's platform and shop discount amounts and returns a strategy holding that request. The
 * caller then calls InsertPayInfo with an optional transaction and a customer id.
 * DefaultPayStrategy writes the request as one row, while DiscountPayStrategy writes a buyer-paid
 * row and a discount row, both through the shared InsertPay.
 */
using System;
using System.Linq;
using System.Text;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.InsertDI
{
    /// <summary>
    /// The base InsertPayInfo writes nothing, so rows are inserted only through a subclass such as
    /// those returned by CreatePayStrategy.
    /// </summary>
    public class AbstractPayStrategy
    {
        /// <summary>
        /// Set by the subclass constructors and read when InsertPayInfo runs, so changes made to it
        /// before that call are what gets written.
        /// </summary>
        public MaTPayssDetailReq PayInfo;
        /// <summary>
        /// The choice rests on the sum, not on each amount. Platform 3 and shop 2 give 5 and a
        /// DiscountPayStrategy, while 0 and 0, or 5 and -5, give 0 and a DefaultPayStrategy. A null
        /// req throws NullReferenceException here.
        /// </summary>
        public static AbstractPayStrategy CreatePayStrategy(MaTPayssDetailReq req)
        {
            if (req.PlatformDiscountAmount + req.ShopDiscountAmount != 0)
            {
                return new DiscountPayStrategy(req);
            }
            return new DefaultPayStrategy(req);
        }

        public virtual void InsertPayInfo(System.Data.Common.DbTransaction trans, string custId)
        {
        }

        /// <summary>
        /// Writes exactly one row per call. Null or whitespace strings are stored as empty strings,
        /// and PayAmt is passed unchanged.
        /// </summary>
        protected void InsertPay(System.Data.Common.DbTransaction trans, MaTPayssDetailReq req, string custId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(@"INSERT INTO [ma_t_payss_detail]([sheet_no],
                                    [pay_way],[pay_amt],[coin_no],[sell_way],
                                    [trade_no],[free_flag] 
                                     )");
            sb.Append(" values (");
            sb.Append(@"@sheet_no,@pay_way,@pay_amt,
                      @coin_no, @sell_way, @trade_no,@free_flag
                      )");

            // Each ParameterName must match a placeholder in the statement above; for example, a
            // PayWay of "  " is sent as "".
            DbPars[] pars = new DbPars[]{
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=255,ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=255,ParameterName="@pay_way",Value=string.IsNullOrWhiteSpace(req.PayWay)?"":req.PayWay},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.Decimal,Size=255,ParameterName="@pay_amt",Value=req.PayAmt},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=255,ParameterName="@coin_no",Value=string.IsNullOrWhiteSpace(req.CoinNo)?"":req.CoinNo},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=255,ParameterName="@sell_way",Value=string.IsNullOrWhiteSpace(req.SellWay)?"":req.SellWay},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=255,ParameterName="@trade_no",Value=string.IsNullOrWhiteSpace(req.TradeNo)?"":req.TradeNo},
                 new DbPars{ SqlDbType=System.Data.SqlDbType.VarChar,Size=255,ParameterName="@free_flag",Value=string.IsNullOrWhiteSpace(req.FreeFlag)?"":req.FreeFlag}
             };

            // A non-null transaction runs the insert on its own connection, so the caller's commit
            // or rollback decides whether the row stays.
            if (trans != null)
            {
                TransDBHelper.Create(trans).ProcessRM(ProcessRMType.SQL, sb.ToString(), pars, custId);
            }
            else
            {
                DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars, DbModelType.SqlServer, custId);
            }
        }
    }

    public class DefaultPayStrategy : AbstractPayStrategy
    {
        public DefaultPayStrategy(MaTPayssDetailReq req)
        {
            this.PayInfo = req;
        }

        /// <summary>
        /// Stores the request's own PayAmt and FreeFlag in a single row.
        /// </summary>
        public override void InsertPayInfo(System.Data.Common.DbTransaction trans, string custId)
        {
            this.InsertPay(trans, this.PayInfo, custId);
        }
    }
    /// <summary>
    /// 有优惠情况下的，支付逻辑
    /// </summary>
    public class DiscountPayStrategy : AbstractPayStrategy
    {
        public DiscountPayStrategy(MaTPayssDetailReq req)
        {
            this.PayInfo = req;
        }
        /// <summary>
        /// Splits one payment into two rows that share sheet, pay way, coin, sell way and trade
        /// number. With UserAmount 95, PlatformDiscountAmount 3 and ShopDiscountAmount 2, it writes
        /// 95 with FreeFlag "0", then 5 with FreeFlag "1"; the request's own PayAmt and FreeFlag
        /// are not written. A null PayInfo gives empty strings and zero amounts instead of an
        /// exception.
        /// </summary>
        public override void InsertPayInfo(System.Data.Common.DbTransaction trans, string custId)
        {
            //自己付的部分
            var reqMine = new MaTPayssDetailReq()
            {
                SheetNo = this.PayInfo?.SheetNo,
                PayWay = this.PayInfo?.PayWay,
                PayAmt = this.PayInfo?.UserAmount ?? 0,
                CoinNo = this.PayInfo?.CoinNo,
                SellWay = this.PayInfo?.SellWay,
                TradeNo = this.PayInfo?.TradeNo,
                FreeFlag = "0"
            };
            // The buyer's row is written first. If the second insert throws, this row has already
            // been executed, unless the caller rolls back the transaction it passed.
            this.InsertPay(trans, reqMine, custId);
            // The discount row's amount is the same sum CreatePayStrategy tested when it chose
            // this class.
            var reqDiscount = new MaTPayssDetailReq()
            {
                SheetNo = this.PayInfo?.SheetNo,
                PayWay = this.PayInfo?.PayWay,
                PayAmt = (this.PayInfo?.PlatformDiscountAmount ?? 0) + (this.PayInfo?.ShopDiscountAmount ?? 0),
                CoinNo = this.PayInfo?.CoinNo,
                SellWay = this.PayInfo?.SellWay,
                TradeNo = this.PayInfo?.TradeNo,
                FreeFlag = "1"
            };
            this.InsertPay(trans, reqDiscount, custId);
        }
    }
}
