/*
 * A member sale moves through three stages here. First, its master, detail and payment rows are
 * written to staging tables, either directly or as TransResp1 steps that a caller runs in one
 * transaction. Next, ma_pr_insert_pos_sale_re is called with the sheet number, and the procedure's
 * outputs are then stored as an order result. Before payment, the same rows go to the _bak tables,
 * which the queries in the later region read back together with masters not yet uploaded. Every
 * INSERT is built by InsertSql from a column list whose names must equal the parameter names
 * produced by MasterPars, DetailPars and the other parameter builders.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI.PayStrategyBak;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI
{
    /// <summary>
    /// Data access for member orders and their payment (mobile sale re): the staging tables ma_t_saless_master/detail and ma_t_payss_detail (and their _bak copies written before payment), the procedure ma_pr_insert_pos_sale_re that turns a staged sheet into a sale, and the stored result of each sheet (ma_t_order_result). Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsSaleReDI : DeleteBaseDI
    {
        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsSaleReDI Create(string CustId)
        {
            AbsSaleReDI di = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new SaleReXWZXDI(CustId);
            }
            else
            {
                di = new SaleReDefaultDI();
            }
            return di;
        }

        private const string MasterColumns = "sheet_no,branch_no,vip_no,sale_amt,cashier_no,oper_date,cash_no,up_flag,memo,sale_way,source_sheetno,oper_num,item_sprice,create_time,open_id";
        /// <summary>
        /// The thirteen detail columns, paired one-to-one with the parameters of DetailPars and
        /// subject to the same no-spaces rule.
        /// </summary>
        private const string DetailColumns = "sheet_no,item_no,item_subno,source_price,sale_price,sale_qty,sale_amt,deduct_rate,spec_flag,spec_flowid,res_item,item_clsno,cler_no";

        private static string InsertSql(string table, string columns)
        {
            return "INSERT INTO [" + table + "] (" + columns + ") VALUES (@" + columns.Replace(",", ",@") + ")";
        }

        /// <summary>
        /// Returns a List rather than an array so that InsertSalessMasterBak can append its two
        /// extra parameters. Values are passed as the request holds them, with none of the
        /// blank-to-empty replacement that DetailPars does. Only sale_amt is typed Decimal.
        /// </summary>
        private static List<DbPars> MasterPars(MaTSalessMasterReq m)
        {
            return new List<DbPars>
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = m.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = m.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@vip_no", Value = m.VipNo },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@sale_amt", Value = m.SaleAmt },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@cashier_no", Value = m.CashierNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@oper_date", Value = m.OperDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@cash_no", Value = m.CashNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@up_flag", Value = m.UpFlag },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@memo", Value = m.Memo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sale_way", Value = m.SaleWay },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@source_sheetno", Value = m.SourceSheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@oper_num", Value = m.oper_num },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@item_sprice", Value = m.item_sprice },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@create_time", Value = m.create_time },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@open_id", Value = m.open_id },
            };
        }

        /// <summary>
        /// Blank or whitespace strings become "", except spec_flowid, which becomes "0". cler_no is
        /// passed as the request holds it, and the Decimal fields go through without defaults.
        /// </summary>
        private static DbPars[] DetailPars(MaTSalessDetailReq d)
        {
            return new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(d.SheetNo) ? "" : d.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@item_no", Value = string.IsNullOrWhiteSpace(d.ItemNo) ? "" : d.ItemNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@item_subno", Value = string.IsNullOrWhiteSpace(d.ItemSubno) ? "" : d.ItemSubno },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@source_price", Value = d.SourcePrice },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@sale_price", Value = d.SalePrice },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@sale_qty", Value = d.SaleQty },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@sale_amt", Value = d.SaleAmt },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@deduct_rate", Value = d.DeductRate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@spec_flag", Value = string.IsNullOrWhiteSpace(d.SpecFlag) ? "" : d.SpecFlag },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@spec_flowid", Value = string.IsNullOrWhiteSpace(d.SpecFlowId) ? "0" : d.SpecFlowId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@res_item", Value = string.IsNullOrWhiteSpace(d.ResItem) ? "" : d.ResItem },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@item_clsno", Value = string.IsNullOrWhiteSpace(d.ItemClsno) ? "" : d.ItemClsno },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@cler_no", Value = d.ClerNo },
            };
        }

        #region 写中间表
        /// <summary>
        /// Writes the live staging master as a plain SQL INSERT. ma_pr_insert_pos_sale_re later
        /// takes this row by its sheet number.
        /// </summary>
        public ReturnModel<string> InsertSalessMaster(MaTSalessMasterReq req)
        {
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, InsertSql("ma_t_saless_master", MasterColumns), MasterPars(req).ToArray());
        }

        /// <summary>
        /// 支付前的备份主表，另写享钱订单类型与门店登录号
        /// </summary>
        public ReturnModel<string> InsertSalessMasterBak(MaTSalessMasterReq req, string xqOrderNo, string xqOrderType)
        {
            // The two extra parameters are appended after the fifteen master ones, and the column
            // list is extended with the same two names in the same order, which keeps the SQL and
            // the parameters in step. Note that xqOrderNo is stored in xq_branch_login_number.
            var pars = MasterPars(req);
            pars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@xq_ordertype", Value = xqOrderType });
            pars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@xq_branch_login_number", Value = xqOrderNo });
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, InsertSql("ma_t_saless_master_bak", MasterColumns + ",xq_ordertype,xq_branch_login_number"), pars.ToArray());
        }

        /// <summary>
        /// Called once per line; the row is linked to its master only by SheetNo.
        /// </summary>
        public ReturnModel<string> InsertSalessDetail(MaTSalessDetailReq req)
        {
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, InsertSql("ma_t_saless_detail", DetailColumns), DetailPars(req));
        }

        /// <summary>
        /// Uses the same columns and parameters as InsertSalessDetail, written to the _bak table so
        /// that GetDetailBakBySheetNo can read them back.
        /// </summary>
        public ReturnModel<string> InsertSalessDetailbak(MaTSalessDetailReq req)
        {
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, InsertSql("ma_t_saless_detail_bak", DetailColumns), DetailPars(req));
        }

        /// <summary>
        /// 付款行：有优惠时拆成实付与优惠两行，表由产品决定（见 AbsPayStrategyBak）
        /// </summary>
        public void InsertPayssDetail(MaTPayssDetailReq req)
        {
            // Returns nothing, so the caller has no ReturnModel to check. The strategy is given
            // the helper for this instance's database.
            AbsPayStrategyBak.CreatePayStrategy(req, GetDBHelper()).InsertPayInfo();
        }

        /// <summary>
        /// 支付前的备份付款行，原样写入 ma_t_payss_detail_bak
        /// </summary>
        public void InsertPayssDetailBak(MaTPayssDetailReq req)
        {
            // Also returns nothing. GetPayDetailBakBySheetNo reads this table back by sheet
            // number.
            AbsPayStrategyBak.CreatePayStrategy(req, GetDBHelper()).InsertPayBak(req);
        }

        /// <summary>
        /// 会员卡扣款的备份，每张卡一行（以 SheetNo 为键，与 Delete1 一致）
        /// </summary>
        public void InsertSalessVipCostBak(MaPrInsertVipCostReq model, string sheetNo, List<MaPrInsertVipCostReq> list)
        {
            // The single card and the list are merged, with null entries skipped: model A with
            // list [B, null, C] gives three rows, A, B and C. When both are null, nothing is
            // written.
            var cards = new List<MaPrInsertVipCostReq>();
            if (model != null) cards.Add(model);
            if (list != null) cards.AddRange(list.Where(x => x != null));
            // Every row uses the sheetNo argument rather than anything on the card request, so all
            // cards of one sale share that key.
            string sql = InsertSql("ma_t_saless_vipcost_bak", "SheetNo,CardNo,BranchNo,CashierNo,PayAmt,OrderNo,EncryptBalance,SaleWay");
            foreach (var x in cards)
            {
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = sheetNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CardNo", Value = x.CardNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = x.BranchNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CashierNo", Value = x.CashierNo },
                    new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@PayAmt", Value = x.PayAmt },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OrderNo", Value = x.OrderNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@EncryptBalance", Value = x.EncryptBalance },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SaleWay", Value = x.SaleWay },
                };
                // Each card is written by a separate statement, and GetDBHelper is called once per
                // row. The returned ReturnModel is not checked.
                GetDBHelper().ProcessRM(ProcessRMType.SQL, sql, pars);
            }
        }

        /// <summary>
        /// The staging inserts as transaction steps, for callers that run delete and insert in one
        /// transaction.
        /// </summary>
        public TransResp1 GetInsertSalessMasterParms(MaTSalessMasterReq req)
        {
            // Uses the same SQL and parameters as InsertSalessMaster, but returns them as a
            // TransResp1 that carries the connection string, so the caller does the executing.
            return new TransResp1() { CmdType = CommandType.Text, SqlStore = InsertSql("ma_t_saless_master", MasterColumns), Pamrs = MasterPars(req).ToArray(), CurrentSqlConnStr = GetDBHelper().ConnStr };
        }

        public TransResp1 GetInsertSalessDetailParms(MaTSalessDetailReq req)
        {
            // Detail counterpart of GetInsertSalessMasterParms; build one step per line.
            return new TransResp1() { CmdType = CommandType.Text, SqlStore = InsertSql("ma_t_saless_detail", DetailColumns), Pamrs = DetailPars(req), CurrentSqlConnStr = GetDBHelper().ConnStr };
        }

        /// <summary>
        /// One step for the paid amount; a request with a platform or shop discount gets a second
        /// step for the discount (free_flag "1"), as the pay strategies write it.
        /// </summary>
        public List<TransResp1> GetInsertPayssDetailParms(MaTPayssDetailReq req)
        {
            var rows = new List<MaTPayssDetailReq>();
            // Splits when the two discounts sum to a non-zero amount. Example: UserAmount 90,
            // PlatformDiscountAmount 6 and ShopDiscountAmount 4 give a row of 90 with free_flag
            // "0" and a row of 10 with free_flag "1". Discounts of 5 and -5 sum to 0, so they
            // cause no split. Both rows copy PayWay, CoinNo, SellWay, TradeNo and DeductJf.
            if (req.PlatformDiscountAmount + req.ShopDiscountAmount != 0)
            {
                rows.Add(new MaTPayssDetailReq() { SheetNo = req.SheetNo, PayWay = req.PayWay, PayAmt = req.UserAmount, CoinNo = req.CoinNo, SellWay = req.SellWay, TradeNo = req.TradeNo, FreeFlag = "0", DeductJf = req.DeductJf });
                rows.Add(new MaTPayssDetailReq() { SheetNo = req.SheetNo, PayWay = req.PayWay, PayAmt = req.PlatformDiscountAmount + req.ShopDiscountAmount, CoinNo = req.CoinNo, SellWay = req.SellWay, TradeNo = req.TradeNo, FreeFlag = "1", DeductJf = req.DeductJf });
            }
            else
            {
                // With no discount, the request is used as it is, so its own PayAmt and FreeFlag
                // are written and UserAmount is ignored.
                rows.Add(req);
            }
            // The connection string and the SQL are computed once and shared by every step
            // returned.
            string connStr = GetDBHelper().ConnStr;
            string sql = InsertSql("ma_t_payss_detail", "sheet_no,pay_way,pay_amt,coin_no,sell_way,trade_no,free_flag,deduct_jf");
            // Blank strings become "", and a blank deduct_jf becomes "0", while pay_amt goes
            // through as Decimal. The list holds one or two steps, with the paid row before the
            // discount row.
            return rows.Select(p => new TransResp1()
            {
                CmdType = CommandType.Text,
                SqlStore = sql,
                CurrentSqlConnStr = connStr,
                Pamrs = new DbPars[] {
                    new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(p.SheetNo)?"":p.SheetNo},
                    new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@pay_way",Value=string.IsNullOrWhiteSpace(p.PayWay)?"":p.PayWay},
                    new DbPars{ SqlDbType=SqlDbType.Decimal,ParameterName="@pay_amt",Value=p.PayAmt},
                    new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@coin_no",Value=string.IsNullOrWhiteSpace(p.CoinNo)?"":p.CoinNo},
                    new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@sell_way",Value=string.IsNullOrWhiteSpace(p.SellWay)?"":p.SellWay},
                    new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@trade_no",Value=string.IsNullOrWhiteSpace(p.TradeNo)?"":p.TradeNo},
                    new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@free_flag",Value=string.IsNullOrWhiteSpace(p.FreeFlag)?"":p.FreeFlag},
                    new DbPars{ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@deduct_jf",Value=string.IsNullOrWhiteSpace(p.DeductJf)?"0":p.DeductJf},
                }
            }).ToList();
        }
        #endregion

        #region 转单
        /// <summary>
        /// Turns the staged sheet into a sale. ret receives, in order: flow number, member number,
        /// new points, total points, result flag and message (null where the procedure leaves
        /// one unset).
        /// </summary>
        public ReturnModel<string> InsertSaleRe(string sheetNo, ref object[] ret)
        {
            // sheet_no is limited to 50 characters here, while the other parameters allow 255 or
            // 500, and a blank sheet number is sent as "". The six output parameters start as "".
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, Direction = ParameterDirection.Output, ParameterName = "@flow_no", Value = "" },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, Direction = ParameterDirection.Output, ParameterName = "@vip_no", Value = "" },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, Direction = ParameterDirection.Output, ParameterName = "@new_jf", Value = "" },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, Direction = ParameterDirection.Output, ParameterName = "@total_jf", Value = "" },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, Direction = ParameterDirection.Output, ParameterName = "@ret", Value = "" },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, Direction = ParameterDirection.Output, ParameterName = "@msg", Value = "" },
            };
            // An array that is null or shorter than six is replaced with a new one of length six.
            // A longer array is kept as it is.
            if (ret == null || ret.Length < 6)
            {
                ret = new object[6];
            }
            // ret is passed on by reference, so an array created above still reaches the caller.
            return GetDBHelper().ProcessRM("ma_pr_insert_pos_sale_re", pars, ref ret);
        }
        #endregion

        #region 处理结果
        public OrderResultResponse GetOrderResult(string sheetNo)
        {
            DbPars[] pars = { new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = sheetNo } };
            // The columns are aliased to the OrderResultResponse property names so that GetModel
            // can map them.
            return GetDBHelper().GetModel<OrderResultResponse>(ProcessRMType.SQL, "select sheet_no as SheetNo,flow_no as FlowNo,vip_no as VipNo,new_jf as NewJf,total_jf as TotalJf,ret as Ret,msg as Msg from [ma_t_order_result] where sheet_no=@sheet_no", pars);
        }

        public ReturnModel<string> DeleteOrderResult(string sheetNo)
        {
            DbPars[] pars = { new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = sheetNo } };
            // Run this before InsertOrderResult to replace a stored result, because
            // InsertOrderResult does not remove earlier rows itself.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, "delete from [ma_t_order_result] where sheet_no=@sheet_no", pars);
        }

        /// <summary>
        /// Stores the procedure outputs for a sheet. Once such a row exists, IsOrderProcessed1
        /// returns true and GetTransportVipOrderToERPFail no longer lists the sheet.
        /// </summary>
        public ReturnModel<string> InsertOrderResult(OrderResultResponse r)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = r.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@flow_no", Value = r.FlowNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@vip_no", Value = r.VipNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@new_jf", Value = r.NewJf },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@total_jf", Value = r.TotalJf },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@ret", Value = r.Ret },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@msg", Value = r.Msg },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, InsertSql("ma_t_order_result", "sheet_no,flow_no,vip_no,new_jf,total_jf,ret,msg"), pars);
        }

        /// <summary>
        /// Runs a scalar count query. int.TryParse turns a null or non-numeric result into 0, so
        /// "2" gives 2 and null gives 0.
        /// </summary>
        private int Count(string sql, string sheetNo)
        {
            DbPars[] pars = { new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = sheetNo } };
            int n;
            int.TryParse(GetDBHelper().GetModelStr(ProcessRMType.SQL, sql, pars), out n);
            return n;
        }

        /// <summary>
        /// True once the sheet has a stored result or its backup master is marked uploaded.
        /// </summary>
        public bool IsOrderProcessed1(string sheetNo)
        {
            // Both counts are added in one query: no result row plus one uploaded backup master
            // gives 0 + 1 = 1, which is true. A read that yields no number gives 0, which is
            // false.
            return Count("select (select count(1) from [ma_t_order_result] where sheet_no=@sheet_no) + (select count(1) from [ma_t_saless_master_bak] where sheet_no=@sheet_no and up_flag='1')", sheetNo) > 0;
        }
        #endregion

        #region 补单
        /// <summary>
        /// Backup masters not yet uploaded.
        /// </summary>
        public List<MaTSalessMasterBakRequest> GetAllMasterBakData()
        {
            // isnull treats a null up_flag as not uploaded, so only rows flagged '1' are left out.
            // No parameters are needed.
            return GetDBHelper().GetList<MaTSalessMasterBakRequest>(ProcessRMType.SQL, @"select sheet_no as SheetNo,branch_no as BranchNo,vip_no as VipNo,sale_amt as SaleAmt,cashier_no as CashierNo,oper_date as OperDate,cash_no as CashNo,up_flag as UpFlag,memo as Memo,sale_way as SaleWay,source_sheetno as SourceSheetNo,xq_ordertype as XqOrderType,xq_branch_login_number as XqBranchLoginNumber
                      from [ma_t_saless_master_bak] where isnull(up_flag,'')<>'1'", new DbPars[] { });
        }

        public MaTSalessMasterReq GetMasterBySheetNo(string sheetNo)
        {
            DbPars[] pars = { new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = sheetNo } };
            // Only five columns are selected, so the other properties of the returned object keep
            // their default values.
            return GetDBHelper().GetModel<MaTSalessMasterReq>(ProcessRMType.SQL, "select sheet_no as SheetNo,branch_no as BranchNo,vip_no as VipNo,sale_amt as SaleAmt,up_flag as UpFlag from [ma_t_saless_master] where sheet_no=@sheet_no", pars);
        }

        public List<MaTSalessDetailReq> GetDetailBakBySheetNo(string sheetNo)
        {
            DbPars[] pars = { new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = sheetNo } };
            // Selects all thirteen detail columns that InsertSalessDetailbak writes, each aliased
            // to its request property.
            return GetDBHelper().GetList<MaTSalessDetailReq>(ProcessRMType.SQL, @"select sheet_no as SheetNo,item_no as ItemNo,item_subno as ItemSubno,source_price as SourcePrice,sale_price as SalePrice,sale_qty as SaleQty,sale_amt as SaleAmt,deduct_rate as DeductRate,spec_flag as SpecFlag,spec_flowid as SpecFlowId,res_item as ResItem,item_clsno as ItemClsno,cler_no as ClerNo
                      from [ma_t_saless_detail_bak] where sheet_no=@sheet_no", pars);
        }

        public List<MaTPayssDetailReq> GetPayDetailBakBySheetNo(string sheetNo)
        {
            DbPars[] pars = { new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = sheetNo } };
            // Reads the payment backup using the same eight column names that
            // GetInsertPayssDetailParms writes to the live payment table.
            return GetDBHelper().GetList<MaTPayssDetailReq>(ProcessRMType.SQL, @"select sheet_no as SheetNo,pay_way as PayWay,pay_amt as PayAmt,coin_no as CoinNo,sell_way as SellWay,trade_no as TradeNo,free_flag as FreeFlag,deduct_jf as DeductJf
                      from [ma_t_payss_detail_bak] where sheet_no=@sheet_no", pars);
        }

        /// <summary>
        /// Staged member sales of the last day that never got a result (the ERP call timed out).
        /// </summary>
        public List<SheetNos> GetTransportVipOrderToERPFail()
        {
            // A sheet counts when it has no result row. The cutoff is the current time minus one
            // day, formatted by style 120 as a 19-character yyyy-mm-dd hh:mi:ss string, so older
            // sheets are not listed.
            return GetDBHelper().GetList<SheetNos>(ProcessRMType.SQL,
                "select m.sheet_no as SheetNo from [ma_t_saless_master] m where not exists(select 1 from [ma_t_order_result] r where r.sheet_no=m.sheet_no) and m.create_time>=convert(varchar(19),dateadd(day,-1,getdate()),120)", new DbPars[] { });
        }
        #endregion

        /// <summary>
        /// 退货：可退的原销售单
        /// </summary>
        public ReturnModel<DataSet> GetReturnBill(GetReturnBillReq req)
        {
            // Returnable sales are searched by flow number, member number and branch, and all
            // three are sent as given.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@FlowNo", Value = req.FlowNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@VipNo", Value = req.VipNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = req.BranchId },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_return_bill", pars);
        }

        /// <summary>
        /// 退货：原销售单明细
        /// </summary>
        public ReturnModel<DataSet> GetReturnBillDetail(GetReturnBillDetailReq req)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@FlowNo", Value = req.FlowNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = req.BranchId },
            };
            // The detail lookup needs only the flow number and the branch, not the member.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_return_bill_detail", pars);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class SaleReDefaultDI : AbsSaleReDI
    {
        public override AbsHelper GetDBHelper()
        {
            // CreateDefaultDBHelper is called again each time a data method runs.
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class SaleReXWZXDI : AbsSaleReDI
    {
        /// <summary>
        /// Read on every GetDBHelper call, so setting it after construction sends later calls to
        /// another customer's database.
        /// </summary>
        public string CustId { get; set; }
        public SaleReXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is looked up from CustId for every call, including once per
            // card in InsertSalessVipCostBak.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
