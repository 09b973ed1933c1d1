/*
 * Stages retail orders for conversion into ERP sales. The insert methods write master, detail and
 * payment rows into staging tables or their _bak copies, each inside the caller's transaction.
 * Process then runs the conversion procedure on the sheet number and returns its six output
 * values. Result rows are read, written and deleted by sheet number so that a resubmitted sheet
 * can be detected. Other queries find sheets from the last day that need resubmitting, and
 * GetRefundGoodsLst builds a refund view from the backup tables.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA.PayStrategy;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 零售开单写单：订单先写入临时表 pos_t_saless_master/detail、pos_t_payss_detail
    /// (第一次请求写 *_bak 备份表)，再由存储过程 ss_pr_insert_pos_sale_re 转成ERP销售单；
    /// 每单的处理结果存于 pos_t_order_result，同一单号再次提交时直接返回该结果。
    /// </summary>
    public class SsPrInsertPosSaleRe : SuperDAl
    {
        private static readonly string[] MasterColumns = { "sheet_no", "branch_no", "vip_no", "sale_amt", "cashier_no", "oper_date", "cash_no", "up_flag", "memo", "sale_way", "source_sheetno", "oper_num", "item_sprice", "create_time", "open_id" };
        /// <summary>
        /// Base detail columns that every variant below extends, so a column added here is written
        /// by every detail insert.
        /// </summary>
        private static readonly string[] DetailColumns = { "sheet_no", "flow_id", "item_no", "item_subno", "source_price", "sale_price", "sale_qty", "sale_amt", "deduct_rate", "spec_flag", "spec_flowid", "item_clsno", "res_item", "deduct_amt" };
        /// <summary>
        /// Static initialisers run in text order, so this line must stay after DetailColumns;
        /// placed earlier, Concat would receive null and throw.
        /// </summary>
        private static readonly string[] DetailColumnsYsZy = DetailColumns.Concat(new[] { "fpromote_no", "fpromote2_no", "fpromote3_no", "ffav_amt", "ffav2_amt", "ffav3_amt" }).ToArray();
        private static readonly string[] DetailColumnsYD = DetailColumns.Concat(new[] { "deduct_jf", "spec_jf", "spec_type" }).ToArray();
        private static readonly string[] DetailColumnsZT = DetailColumns.Concat(new[] { "spec_type", "coupon_amt" }).ToArray();

        #region 写临时表
        /// <summary>
        /// 写零售主表(二次请求)
        /// </summary>
        public ReturnModel<string> InsertPosTSalessMasterTrans(DbTransaction trans, PosTSalessMasterRequest m)
        {
            // Fields are passed one by one rather than through RequestPars, so only the fifteen
            // MasterColumns are written, whatever other properties the request has.
            return PdaSql.Exec(trans, PdaSql.InsertSql("pos_t_saless_master", MasterColumns), MasterPars(m.sheet_no, m.branch_no, m.vip_no, m.sale_amt, m.cashier_no, m.oper_date, m.cash_no, m.up_flag, m.memo, m.sale_way, m.source_sheetno, m.oper_num, m.item_sprice, m.create_time, m.open_id).ToArray());
        }

        /// <summary>
        /// 写零售主表备份(第一次请求)，带享钱订单类型和单号
        /// </summary>
        public ReturnModel<string> InsertPosTSalessMasterTrans1(DbTransaction trans, PosTSalessMasterBakRequest m, string xq_ordertype, string xq_orderno)
        {
            // Same fifteen parameters as the staging insert plus two appended ones, with the
            // column list extended by matching names.
            var pars = MasterPars(m.sheet_no, m.branch_no, m.vip_no, m.sale_amt, m.cashier_no, m.oper_date, m.cash_no, m.up_flag, m.memo, m.sale_way, m.source_sheetno, m.oper_num, m.item_sprice, m.create_time, m.open_id);
            pars.Add(PdaSql.Str("@xq_ordertype", xq_ordertype));
            // The xq_orderno argument is stored in the xq_branch_login_number column.
            pars.Add(PdaSql.Str("@xq_branch_login_number", xq_orderno));
            return PdaSql.Exec(trans, PdaSql.InsertSql("pos_t_saless_master_bak", MasterColumns.Concat(new[] { "xq_ordertype", "xq_branch_login_number" }).ToArray()), pars.ToArray());
        }

        private static List<DbPars> MasterPars(string sheet_no, string branch_no, string vip_no, decimal? sale_amt, string cashier_no, string oper_date, string cash_no, string up_flag, string memo, string sale_way, string source_sheetno, string oper_num, string item_sprice, string create_time, string open_id)
        {
            // Only sale_amt is numeric, with null sent as 0. Every other field, dates included,
            // goes as varchar(255), with blanks sent as "".
            return new List<DbPars>
            {
                PdaSql.Str("@sheet_no", sheet_no), PdaSql.Str("@branch_no", branch_no), PdaSql.Str("@vip_no", vip_no), PdaSql.Dec("@sale_amt", sale_amt),
                PdaSql.Str("@cashier_no", cashier_no), PdaSql.Str("@oper_date", oper_date), PdaSql.Str("@cash_no", cash_no), PdaSql.Str("@up_flag", up_flag),
                PdaSql.Str("@memo", memo), PdaSql.Str("@sale_way", sale_way), PdaSql.Str("@source_sheetno", source_sheetno), PdaSql.Str("@oper_num", oper_num),
                PdaSql.Str("@item_sprice", item_sprice), PdaSql.Str("@create_time", create_time), PdaSql.Str("@open_id", open_id)
            };
        }

        /// <summary>
        /// 零售明细的参数(含所有可选列；SQL只引用所用列的参数)
        /// </summary>
        private static DbPars[] DetailPars(PosTSalessDetailRequest d)
        {
            // All twenty-four possible parameters are built on every call. @coupon_amt takes
            // couponDeductionMoneyDouble, the only parameter whose name differs from its property.
            return new[]
            {
                PdaSql.Str("@sheet_no", d.sheet_no), PdaSql.Str("@flow_id", d.flow_id), PdaSql.Str("@item_no", d.item_no), PdaSql.Str("@item_subno", d.item_subno),
                PdaSql.Dec("@source_price", d.source_price), PdaSql.Dec("@sale_price", d.sale_price), PdaSql.Dec("@sale_qty", d.sale_qty), PdaSql.Dec("@sale_amt", d.sale_amt),
                PdaSql.Dec("@deduct_rate", d.deduct_rate), PdaSql.Str("@spec_flag", d.spec_flag), PdaSql.Str("@spec_flowid", d.spec_flowid), PdaSql.Str("@item_clsno", d.item_clsno),
                PdaSql.Str("@res_item", d.res_item), PdaSql.Dec("@deduct_amt", d.deduct_amt), PdaSql.Dec("@deduct_jf", d.deduct_jf), PdaSql.Dec("@spec_jf", d.spec_jf),
                PdaSql.Str("@spec_type", d.spec_type), PdaSql.Str("@fpromote_no", d.fpromote_no), PdaSql.Str("@fpromote2_no", d.fpromote2_no), PdaSql.Str("@fpromote3_no", d.fpromote3_no),
                PdaSql.Dec("@ffav_amt", d.ffav_amt), PdaSql.Dec("@ffav2_amt", d.ffav2_amt), PdaSql.Dec("@ffav3_amt", d.ffav3_amt), PdaSql.Dec("@coupon_amt", d.couponDeductionMoneyDouble)
            };
        }

        private ReturnModel<string> InsertDetail(DbTransaction trans, string table, string[] columns, PosTSalessDetailRequest d)
        {
            var all = DetailPars(d);
            // Keeps only the parameters whose name without "@" appears in columns, so each variant
            // sends exactly its own columns. DetailColumnsZT, for example, keeps the 14 base
            // parameters plus @spec_type and @coupon_amt, 16 in all.
            var pars = all.Where(p => columns.Contains(p.ParameterName.Substring(1))).ToArray();
            return PdaSql.Exec(trans, PdaSql.InsertSql(table, columns), pars);
        }

        /// <summary>
        /// Writes only the fourteen shared columns, so promotion, points and coupon fields on the
        /// request are dropped.
        /// </summary>
        public ReturnModel<string> InsertPosTSalessDetailTrans(DbTransaction trans, PosTSalessDetailRequest d) { return InsertDetail(trans, "pos_t_saless_detail", DetailColumns, d); }

        /// <summary>
        /// 云商自营：另写促销方案号与优惠金额
        /// </summary>
        public ReturnModel<string> InsertPosTSalessDetailTransForYsZy(DbTransaction trans, PosTSalessDetailRequest d) { return InsertDetail(trans, "pos_t_saless_detail", DetailColumnsYsZy, d); }

        /// <summary>
        /// 产品22：另写积分抵扣与特价积分
        /// </summary>
        public ReturnModel<string> InsertPosTSalessDetailYDTrans(DbTransaction trans, PosTSalessDetailRequest d) { return InsertDetail(trans, "pos_t_saless_detail", DetailColumnsYD, d); }

        /// <summary>
        /// 产品18(中台)：另写优惠券抵扣金额
        /// </summary>
        public ReturnModel<string> InsertPosTSalessDetailTransZT(DbTransaction trans, PosTSalessDetailRequest d) { return InsertDetail(trans, "pos_t_saless_detail", DetailColumnsZT, d); }

        /// <summary>
        /// The *1 variants mirror the four staging inserts above, with the same column sets, but
        /// target pos_t_saless_detail_bak.
        /// </summary>
        public ReturnModel<string> InsertPosTSalessDetailTrans1(DbTransaction trans, PosTSalessDetailRequest d) { return InsertDetail(trans, "pos_t_saless_detail_bak", DetailColumns, d); }

        public ReturnModel<string> InsertPosTSalessDetailTrans1ForYsZy(DbTransaction trans, PosTSalessDetailRequest d) { return InsertDetail(trans, "pos_t_saless_detail_bak", DetailColumnsYsZy, d); }

        public ReturnModel<string> InsertPosTSalessDetailTrans1YD(DbTransaction trans, PosTSalessDetailRequest d) { return InsertDetail(trans, "pos_t_saless_detail_bak", DetailColumnsYD, d); }

        public ReturnModel<string> InsertPosTSalessDetailTrans1ZT(DbTransaction trans, PosTSalessDetailRequest d) { return InsertDetail(trans, "pos_t_saless_detail_bak", DetailColumnsZT, d); }

        /// <summary>
        /// 写支付明细：付款策略按是否有平台/商家优惠拆成实付与优惠两行
        /// </summary>
        public void InsertPosTPayssDetailTrans(DbTransaction trans, PosTPayssDetailRequest pay)
        {
            // The strategy chosen from pay performs the inserts itself with trans. Nothing is
            // returned, unlike the detail inserts, so the caller gets no ReturnModel to check.
            AbstractPayStrategy.CreatePayStrategy(pay).InsertPayInfo(trans);
        }

        /// <summary>
        /// 写支付明细备份
        /// </summary>
        public void InsertPosTPayssDetailTrans1(DbTransaction trans, PosTPayssDetailRequest pay)
        {
            // Uses the backup strategy family, which is separate from the staging one above.
            AbstractPayStrategyBak.CreatePayStrategy(pay).InsertPayInfo(trans);
        }
        #endregion

        #region 转单
        /// <summary>
        /// 把临时表中的单据转成ERP销售单
        /// </summary>
        public Model.PDA.SsPrInsertPosSaleRe Process(string sheet_no)
        {
            // The output parameters are declared in the order flow_no, vip_no, new_jf, total_jf,
            // ret, msg, and the outs indices below depend on that order.
            DbPars[] pars =
            {
                PdaSql.Str("@sheet_no", sheet_no, 50),
                PdaSql.Out("@flow_no"), PdaSql.Out("@vip_no"), PdaSql.Out("@new_jf"), PdaSql.Out("@total_jf"), PdaSql.Out("@ret"), PdaSql.Out("@msg")
            };
            // Six slots, one per Out parameter, read back after the call through ref.
            object[] outs = new object[6];
            DBHelper.Instance.ProcessRM("ss_pr_insert_pos_sale_re", pars, ref outs);
            // Each output is converted with ?.ToString(), so a missing value stays null instead of
            // throwing.
            return new Model.PDA.SsPrInsertPosSaleRe
            {
                flow_no = outs[0]?.ToString(),
                vip_no = outs[1]?.ToString(),
                new_jf = outs[2]?.ToString(),
                total_jf = outs[3]?.ToString(),
                ret = outs[4]?.ToString(),
                msg = outs[5]?.ToString()
            };
        }
        #endregion

        #region 处理结果
        public OrderResultResponse GetOrderResult(string sheet_no)
        {
            // select * maps every result column onto OrderResultResponse by name.
            return DBHelper.Instance.GetModel<OrderResultResponse>(ProcessRMType.SQL, "select * from pos_t_order_result where sheet_no=@sheet_no", new[] { PdaSql.Str("@sheet_no", sheet_no, 50) }, DbModelType.SqlServer);
        }

        public ReturnModel<string> DeleteOrderResult(string sheet_no)
        {
            // Removes every result row for the sheet, so a following InsertOrderResult leaves
            // exactly one.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, "delete from pos_t_order_result where sheet_no=@sheet_no", new[] { PdaSql.Str("@sheet_no", sheet_no, 50) });
        }

        public ReturnModel<string> InsertOrderResult(OrderResultResponse r)
        {
            // The column names double as parameter names, so the two arrays must list the same
            // names. msg alone allows 500 characters; the rest allow 255.
            string[] cols = { "sheet_no", "apptoxiangqianorderno", "flow_no", "vip_no", "new_jf", "total_jf", "ret", "msg" };
            DbPars[] pars =
            {
                PdaSql.Str("@sheet_no", r.sheet_no), PdaSql.Str("@apptoxiangqianorderno", r.apptoxiangqianorderno), PdaSql.Str("@flow_no", r.flow_no), PdaSql.Str("@vip_no", r.vip_no),
                PdaSql.Str("@new_jf", r.new_jf), PdaSql.Str("@total_jf", r.total_jf), PdaSql.Str("@ret", r.ret), PdaSql.Str("@msg", r.msg, 500)
            };
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, PdaSql.InsertSql("pos_t_order_result", cols), pars);
        }

        /// <summary>
        /// 已成功转单(有处理结果且ret不为"0")
        /// </summary>
        public bool IsOrderProcessed(string sheet_no)
        {
            // A missing row and a row with ret "0" both count as not processed. A NULL ret becomes
            // "", differs from "0" and so counts as processed.
            return Count("select count(1) from pos_t_order_result where sheet_no=@sheet_no and isnull(ret,'')<>'0'", sheet_no) > 0;
        }

        /// <summary>
        /// 第一次请求是否已受理：已有处理结果，或备份主表已标记为已上传
        /// </summary>
        public bool IsOrderProcessed1(string sheet_no)
        {
            // Adds two counts in one scalar query. For example, no result row plus a backup master
            // with up_flag '1' gives 0 + 1 = 1, which counts as accepted. Unlike IsOrderProcessed,
            // any result row counts, even one with ret "0".
            return Count("select (select count(1) from pos_t_order_result where sheet_no=@sheet_no) + (select count(1) from pos_t_saless_master_bak where sheet_no=@sheet_no and up_flag='1')", sheet_no) > 0;
        }

        private static int Count(string sql, string sheet_no)
        {
            int n;
            // A null or non-numeric scalar leaves n at 0, because TryParse sets its out value to 0
            // on failure.
            int.TryParse(DBHelper.Instance.GetModelStr(ProcessRMType.SQL, sql, new[] { PdaSql.Str("@sheet_no", sheet_no, 50) }, DbModelType.SqlServer), out n);
            return n;
        }

        public ReturnModel<string> UpdateOrderMasterBakUpFlag(string sheet_no)
        {
            // Marks the backup master as uploaded, which makes IsOrderProcessed1 true and removes
            // the sheet from GetAllMasterBakData.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, "update pos_t_saless_master_bak set up_flag='1' where sheet_no=@sheet_no", new[] { PdaSql.Str("@sheet_no", sheet_no, 50) });
        }

        /// <summary>
        /// 回写支付备份的交易号(按单号与付款方式)
        /// </summary>
        public ReturnModel<string> UpdatePayssDetailBak(PosTPayssDetailRequest pay)
        {
            // Every backup payment row of the sheet with that pay_way is updated, so two payments
            // by the same method both receive this trade_no.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, "update pos_t_payss_detail_bak set trade_no=@trade_no where sheet_no=@sheet_no and pay_way=@pay_way",
                new[] { PdaSql.Str("@trade_no", pay.trade_no), PdaSql.Str("@sheet_no", pay.sheet_no, 50), PdaSql.Str("@pay_way", pay.pay_way, 50) });
        }
        #endregion

        #region 补单
        /// <summary>
        /// 近一天内未标记上传的备份主表(App调用享钱失败后补单用)
        /// </summary>
        public List<PosTSalessMasterBakRequest> GetAllMasterBakData()
        {
            // The cutoff is built as style-120 text 24 hours before now, so a call at 10:00 keeps
            // rows created since 10:00 the previous day. A NULL up_flag counts as not uploaded.
            return DBHelper.Instance.GetRMList<PosTSalessMasterBakRequest>(ProcessRMType.SQL,
                "select * from pos_t_saless_master_bak where isnull(up_flag,'')<>'1' and create_time>=convert(varchar(19),dateadd(day,-1,getdate()),120)", new DbPars[0], DbModelType.SqlServer).Data;
        }

        public PosTSalessMasterRequest GetMasterBySheetNo(string sheet_no)
        {
            // Reads the staging table, while the two detail lookups below read the _bak tables.
            return DBHelper.Instance.GetModel<PosTSalessMasterRequest>(ProcessRMType.SQL, "select * from pos_t_saless_master where sheet_no=@sheet_no", new[] { PdaSql.Str("@sheet_no", sheet_no, 50) }, DbModelType.SqlServer);
        }

        public List<PosTSalessDetailRequest> GetDetailBakBySheetNo(string sheet_no)
        {
            // Maps backup rows onto the same request type that the detail insert methods take.
            return DBHelper.Instance.GetRMList<PosTSalessDetailRequest>(ProcessRMType.SQL, "select * from pos_t_saless_detail_bak where sheet_no=@sheet_no", new[] { PdaSql.Str("@sheet_no", sheet_no, 50) }, DbModelType.SqlServer).Data;
        }

        public List<PosTPayssDetailRequest> GetPayDetailBakBySheetNo(string sheet_no)
        {
            return DBHelper.Instance.GetRMList<PosTPayssDetailRequest>(ProcessRMType.SQL, "select * from pos_t_payss_detail_bak where sheet_no=@sheet_no", new[] { PdaSql.Str("@sheet_no", sheet_no, 50) }, DbModelType.SqlServer).Data;
        }

        /// <summary>
        /// 近一天内因会员不存在而转单失败的单号
        /// </summary>
        public List<SheetNos> GetFailOrderForVipNotExists()
        {
            // Matches result rows with ret "0" whose msg contains the two given text fragments in
            // that order, limited to sheets whose staging master was created in the last 24 hours.
            return DBHelper.Instance.GetRMList<SheetNos>(ProcessRMType.SQL,
                "select r.sheet_no as SheetNo from pos_t_order_result r inner join pos_t_saless_master m on m.sheet_no=r.sheet_no where r.ret='0' and r.msg like '%会员%不存在%' and m.create_time>=convert(varchar(19),dateadd(day,-1,getdate()),120)",
                new DbPars[0], DbModelType.SqlServer).Data;
        }

        /// <summary>
        /// 近一天内已写临时表、但转单给ERP未返回结果(超时)的单号
        /// </summary>
        public List<SheetNos> GetTransportVipOrderToERPFail()
        {
            // Returns sheets staged in the last 24 hours that have no pos_t_order_result row at
            // all; a result with any ret excludes the sheet.
            return DBHelper.Instance.GetRMList<SheetNos>(ProcessRMType.SQL,
                "select m.sheet_no as SheetNo from pos_t_saless_master m where not exists(select 1 from pos_t_order_result r where r.sheet_no=m.sheet_no) and m.create_time>=convert(varchar(19),dateadd(day,-1,getdate()),120)",
                new DbPars[0], DbModelType.SqlServer).Data;
        }
        #endregion

        /// <summary>
        /// 可退货商品：原单的实收金额、交易号与商品明细
        /// </summary>
        public ReturnModel<RefundGoodsDTO> GetRefundGoodsLst(RefundGoodsRequest req)
        {
            // Data starts as an empty DTO, so the not-found reply still carries an object instead
            // of null.
            var result = new ReturnModel<RefundGoodsDTO> { Data = new RefundGoodsDTO() };
            DbPars[] pars = { PdaSql.Str("@sheet_no", req?.SheetNo, 50) };
            // RetAmt is the backup master's sale_amt as text. TradeNo is a non-blank trade_no from
            // the sheet's backup payment rows, or NULL when there is none.
            var master = DBHelper.Instance.GetModel<RefundGoodsDTO>(ProcessRMType.SQL,
                "select convert(varchar(20),m.sale_amt) as RetAmt, (select top 1 p.trade_no from pos_t_payss_detail_bak p where p.sheet_no=m.sheet_no and isnull(p.trade_no,'')<>'') as TradeNo, m.sheet_no as SourceNo from pos_t_saless_master_bak m where m.sheet_no=@sheet_no",
                pars, DbModelType.SqlServer);
            if (master == null)
            {
                // A missing backup master returns the empty-record status with the empty DTO and
                // skips the detail query.
                return result.CommonResult1(REST.Util.Enum.ReturnEnum.ReturnEmptyRecord).CommonResult2(result.Data).CommonResult3("原单不存在").CommonResult4(GetType().ToString(), "GetRefundGoodsLst").CommonResult5("");
            }
            // The left join keeps detail lines whose item_no has no bi_t_item_info row, leaving
            // name, unit and size null. A null list becomes empty, so Count below does not throw.
            master.RefundGoodsLst = DBHelper.Instance.GetRMList<RefundGoodsResponse>(ProcessRMType.SQL,
                "select d.item_subno as Item_subno, i.item_name as Item_name, i.unit_no as Unit_no, i.item_size as Item_size, convert(varchar(20),d.sale_price) as Sale_price, convert(varchar(20),d.sale_qty) as Sale_qty, convert(varchar(20),d.sale_amt) as Sale_amt from pos_t_saless_detail_bak d left join bi_t_item_info i on i.item_no=d.item_no where d.sheet_no=@sheet_no",
                new[] { PdaSql.Str("@sheet_no", req?.SheetNo, 50) }, DbModelType.SqlServer).Data ?? new List<RefundGoodsResponse>();
            // The reply carries master rather than result.Data, and RecordCount is the number of
            // detail lines, for example 3 for a sheet with three items.
            return result.SuccessResult1().SuccessResult2(master).SuccessResult3("成功").SuccessResult4(GetType().ToString(), "GetRefundGoodsLst").SuccessResult5(master.RefundGoodsLst.Count);
        }
    }
}
