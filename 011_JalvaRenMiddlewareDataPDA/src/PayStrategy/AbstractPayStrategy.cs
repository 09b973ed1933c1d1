/*
 * Writes a sale's payment rows into pos_t_payss_detail using a strategy chosen per request.
 * CreatePayStrategy looks at the summed platform and shop discounts and returns either
 * DiscountPayStrategy or DefaultPayStrategy. The override of InsertPayInfo in that subclass calls
 * the protected InsertPay once per row. InsertPay writes the eight-column form with vip_no
 * (InsertPayZT) when IsCyraVia() is true or the product code matches a listed value, and the
 * seven-column form otherwise. Each insert runs on the caller's transaction when one is given, or
 * through DBHelper.Instance when it is null.
 */
using System.Data.Common;
using System.Text;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Data.PDA.PayStrategy
{
    /// <summary>
    /// Base of the payment-row writers: each subclass constructor stores its request in PayInfo,
    /// and the subclass's InsertPayInfo override turns it into rows.
    /// </summary>
    public abstract class AbstractPayStrategy : SuperDAl
    {
        /// <summary>
        /// The request that InsertPayInfo writes from; nothing in this base class sets it, so it
        /// stays null until a subclass constructor assigns it.
        /// </summary>
        public PosTPayssDetailRequest PayInfo;

        /// <summary>
        /// Picks the strategy from the summed discounts: PlatformDiscountAmount 3 plus
        /// ShopDiscountAmount 2 gives 5, which is above zero, so DiscountPayStrategy; a sum of 0 or
        /// below gives DefaultPayStrategy. req is read without a null check, so it must not be
        /// null.
        /// </summary>
        public static AbstractPayStrategy CreatePayStrategy(PosTPayssDetailRequest req)
        {
            if (req.PlatformDiscountAmount + req.ShopDiscountAmount > 0)
            {
                return new DiscountPayStrategy(req);
            }
            else
            {
                return new DefaultPayStrategy(req);
            }
        }

        /// <summary>
        /// Empty here, so calling it on a strategy that does not override it writes nothing.
        /// </summary>
        public virtual void InsertPayInfo(DbTransaction trans)
        {

        }

        /// <summary>
        /// Writes one row built from req and chooses the column set before any SQL is built.
        /// </summary>
        protected void InsertPay(DbTransaction trans, PosTPayssDetailRequest req)
        {
            // If IsCyraVia() is true or the configured product code equals one of the three listed
            // values, the row also gets vip_no and the work goes to InsertPayZT.
            if (HttpRequestZT.IsCyraVia() || 
                SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "22"
                || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18"
                || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "24"
            )
            {
                this.InsertPayZT(trans, req);
            }
            else 
            {
                // Builds the seven-column insert, which has no vip_no column.
                StringBuilder StrSql = new StringBuilder();
                StrSql.Append("INSERT INTO [pos_t_payss_detail]([sheet_no],[pay_way],[pay_amt],[coin_no],[sell_way],[trade_no],[free_flag])");
                // The parameter names here must match the pars array one for one; null, empty or
                // whitespace-only string fields are sent as empty strings, and pay_amt is sent as
                // it stands.
                StrSql.Append(@" values(@sheet_no,@pay_way,@pay_amt,@coin_no, @sell_way, @trade_no,@free_flag)");

                #region 存储过程
                //SqlDbType SqlDbType Value Size ParameterName
                //VarChar @sheet_no
                //VarChar @pay_way
                //Decimal @pay_amt
                //VarChar @coin_no
                //VarChar @sell_way
                //VarChar @trade_no
                //VarChar @free_flag
                #endregion 

                #region 构建参数

                DbPars[] pars ={
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(req.sheet_no) ? "" : req.sheet_no },
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@pay_way", Value = string.IsNullOrWhiteSpace(req.pay_way) ? "" : req.pay_way},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.Decimal, Size = 255, ParameterName = "@pay_amt", Value = req.pay_amt},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@coin_no", Value = string.IsNullOrWhiteSpace(req.coin_no) ? "" : req.coin_no},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@sell_way", Value = string.IsNullOrWhiteSpace(req.sell_way) ? "" : req.sell_way},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@trade_no", Value = string.IsNullOrWhiteSpace(req.trade_no) ? "" : req.trade_no},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@free_flag", Value = string.IsNullOrWhiteSpace(req.free_flag) ? "" : req.free_flag}
                                      };
                #endregion

                // With a transaction, TransDBHelper runs the insert on it; with null,
                // DBHelper.Instance runs it instead.
                if (trans != null)
                {
                    TransDBHelper.Create(trans).ProcessRM(ProcessRMType.SQL, StrSql.ToString(), pars, "");
                }
                else
                {
                    DBHelper.Instance.ProcessRM(ProcessRMType.SQL, StrSql.ToString(), pars);
                }
            }
        }

        /// <summary>
        /// Runs the same insert as InsertPay's seven-column branch, adding the vip_no column; a
        /// null or blank vip_no is stored as an empty string.
        /// </summary>
        private void InsertPayZT(DbTransaction trans, PosTPayssDetailRequest req)
        {
            //增加VIP卡号，记录付款使用的vip卡号
            StringBuilder StrSql = new StringBuilder();
            StrSql.Append("INSERT INTO [pos_t_payss_detail]([sheet_no],[pay_way],[pay_amt],[coin_no],[sell_way],[trade_no],[free_flag],[vip_no])");
            StrSql.Append(@" values(@sheet_no,@pay_way,@pay_amt,@coin_no, @sell_way, @trade_no,@free_flag,@vip_no)");

            // The parameters follow the column list in order, with @vip_no last.
            DbPars[] pars ={
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(req.sheet_no) ? "" : req.sheet_no },
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@pay_way", Value = string.IsNullOrWhiteSpace(req.pay_way) ? "" : req.pay_way},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.Decimal, Size = 255, ParameterName = "@pay_amt", Value = req.pay_amt},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@coin_no", Value = string.IsNullOrWhiteSpace(req.coin_no) ? "" : req.coin_no},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@sell_way", Value = string.IsNullOrWhiteSpace(req.sell_way) ? "" : req.sell_way},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@trade_no", Value = string.IsNullOrWhiteSpace(req.trade_no) ? "" : req.trade_no},
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@free_flag", Value = string.IsNullOrWhiteSpace(req.free_flag) ? "" : req.free_flag},
                                        //增加VIP卡号，记录付款使用的vip卡号
                                      new DbPars() { SqlDbType = System.Data.SqlDbType.VarChar, Size = 255, ParameterName = "@vip_no", Value = string.IsNullOrWhiteSpace(req.vip_no) ? "" : req.vip_no}
                                      };

            // Picks the transactional or plain helper the same way as InsertPay.
            if (trans != null)
            {
                TransDBHelper.Create(trans).ProcessRM(ProcessRMType.SQL, StrSql.ToString(), pars, "");
            }
            else
            {
                DBHelper.Instance.ProcessRM(ProcessRMType.SQL, StrSql.ToString(), pars);
            }
        }

       
    }
}
