/*
 * Writes payment rows into pos_t_payss_detail_bak with the same strategy layout as
 * AbstractPayStrategy. CreatePayStrategy picks DiscountPayStrategyBak or DefaultPayStrategyBak
 * from the summed discounts, and the InsertPayInfo override in each calls InsertPay. Here
 * InsertPay always writes the seven-column row, with no vip_no and no product-code check. Each
 * insert runs on the given transaction, or through DBHelper.Instance when that is null.
 */
using System.Data.Common;
using System.Text;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Data.PDA.PayStrategy
{
    /// <summary>
    /// Base of the writers for the pos_t_payss_detail_bak table; subclasses set PayInfo in their
    /// constructors.
    /// </summary>
    public abstract class AbstractPayStrategyBak : SuperDAl
    {
        /// <summary>
        /// Request that InsertPayInfo writes from; it stays null unless a subclass sets it.
        /// </summary>
        public PosTPayssDetailRequest PayInfo;

        /// <summary>
        /// 创建付款策略
        /// </summary>
        public static AbstractPayStrategyBak CreatePayStrategy(PosTPayssDetailRequest req)
        {
            // A discount sum above zero, such as 3 + 2 = 5, selects the discount strategy; 0 or a
            // negative sum selects the default one. req must not be null.
            if (req.PlatformDiscountAmount + req.ShopDiscountAmount > 0)
            {
                return new DiscountPayStrategyBak(req);
            }
            else 
            {
                return new DefaultPayStrategyBak(req);
            }
        }

        /// <summary>
        /// Empty in the base class, so only the overrides write rows.
        /// </summary>
        public virtual void InsertPayInfo(DbTransaction trans)
        {
          
        }

        /// <summary>
        /// Writes one seven-column row from req into pos_t_payss_detail_bak.
        /// </summary>
        protected void InsertPay(DbTransaction trans, PosTPayssDetailRequest req)
        {
           
            // The SQL text spans several appended pieces; the column list and the values list must
            // keep the same order as each other.
            StringBuilder StrSql = new StringBuilder();
            StrSql.Append("INSERT INTO [pos_t_payss_detail_bak]([sheet_no],");
            StrSql.Append(@"[pay_way],[pay_amt],[coin_no],[sell_way],
                                    [trade_no],[free_flag] 
                                     )");
            StrSql.Append(" values (");
            StrSql.Append(@"@sheet_no,@pay_way,@pay_amt,
                      @coin_no, @sell_way, @trade_no,@free_flag
                      )");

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
            // A non-null transaction goes to TransDBHelper; otherwise DBHelper.Instance runs the
            // insert.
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
