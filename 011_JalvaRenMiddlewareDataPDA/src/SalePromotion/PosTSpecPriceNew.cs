/*
 * Looks up the promotion rules in pos_t_spec_price_new that apply right now to a store and item,
 * and sums sales history to support purchase limits. Every single-item lookup goes through
 * GetPrice, which replaces the selected price column with an expression and filters by price type,
 * item, store and optional card type. GetPrice then sorts ascending, so the lowest price wins.
 * Full-reduction lookups go through GetMJ, which takes the highest threshold not above the order
 * amount. The sum queries return 0 when nothing matches or the text cannot be parsed.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.SalePromotion;

namespace JalvaRen.Middleware.Data.PDA.SalePromotion
{
    /// <summary>
    /// 促销价格规则(pos_t_spec_price_new)。一条规则按 price_type 区分类型，在 outstart_date～outend_date 内、
    /// 对 branch_id 所指门店有效；门店参数为门店ID(bi_t_branch_info.branch_id)，满减(GetMJ*)为门店编号(branch_no)。
    /// 取单品价的方法返回当前最低的一条(PosTspecPriceNew1)，没有时为null。
    /// </summary>
    public class PosTSpecPriceNew
    {
        /// <summary>DM特价</summary>
        public const string DMSpecPrice = "AA";
        /// <summary>单品折扣(discount为折扣率，如0.85)</summary>
        public const string SingleDiscount = "AD";
        /// <summary>单品特价</summary>
        public const string SingleSpecial = "AS";
        /// <summary>会员折扣(other_flag为会员卡类型)</summary>
        public const string MemberDiscount = "VD";
        /// <summary>会员特价(other_flag为会员卡类型)</summary>
        public const string MemberSpecial = "VS";
        /// <summary>第N件特价</summary>
        public const string Decuple = "AN";
        /// <summary>满减(Full_amt满额，Deduct_amt减额)</summary>
        public const string FullReduction = "MJ";

        /// <summary>
        /// Created once when the type initialises; the class keeps no per-instance state, so one
        /// instance serves every caller.
        /// </summary>
        private static readonly PosTSpecPriceNew _instance = new PosTSpecPriceNew();

        public static PosTSpecPriceNew Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 当前有效、且适用于门店的规则条件
        /// </summary>
        public const string ValidCondition = " getdate() between outstart_date and outend_date and branch_id in (select branch_id from bi_t_branch_info where branch_no=@branch_no) ";

        /// <summary>
        /// 同上，门店按门店ID(branch_id)
        /// </summary>
        public const string ValidConditionById = " getdate() between outstart_date and outend_date and branch_id=@branch_id ";

        /// <summary>
        /// Column list used by GetPrice, where the leading new_saleprice is replaced by a computed
        /// expression. flow_id and Deduct_rate come back as varchar(20) text. The string ends with
        /// "where ", so a condition must follow it.
        /// </summary>
        private const string PriceColumns = "select top 1 new_saleprice, price_type as spec_flag, convert(varchar(20),flow_id) as flow_id, convert(varchar(20),Deduct_rate) as deduct_rate, Onebuy_qty as onebuy_qty, Total_buyqty as total_buyqty, buy_qty from pos_t_spec_price_new where ";

        /// <summary>
        /// 套餐方案的全部明细
        /// </summary>
        public List<PosTspecPriceNew> GetListByVoucherNo(string voucher_no)
        {
            // A null Data is replaced by an empty list. No date or store filter applies here, so
            // expired rows are included.
            return DBHelper.Instance.GetRMList<PosTspecPriceNew>(ProcessRMType.SQL, "select * from pos_t_spec_price_new where voucher_no=@voucher_no",
                new[] { PdaSql.Str("@voucher_no", voucher_no, 50) }, DbModelType.SqlServer, "").Data ?? new List<PosTspecPriceNew>();
        }

        /// <summary>
        /// 某类型的当前有效规则；condition为调用方拼好的附加条件(以"and"开头)
        /// </summary>
        public List<PosTspecPriceNew> GetList(string condition, string price_type)
        {
            // condition is appended verbatim after the validity window, so it must start with
            // "and" or be empty. For example, " and branch_id=5" narrows the result to one store.
            string sql = "select * from pos_t_spec_price_new where price_type=@price_type and getdate() between outstart_date and outend_date " + condition;
            return DBHelper.Instance.GetRMList<PosTspecPriceNew>(ProcessRMType.SQL, sql, new[] { PdaSql.Str("@price_type", price_type, 10) }, DbModelType.SqlServer, "").Data
                   ?? new List<PosTspecPriceNew>();
        }

        /// <summary>
        /// 某类型特价(如"AA"为DM特价)的最低价
        /// </summary>
        public PosTspecPriceNew1 GetSpecPrice(string branch_id, string item_subno, int item_id, string price_type)
        {
            // price_type is whatever the caller passes, so this serves any rule type that stores a
            // fixed new_saleprice.
            return GetPrice("new_saleprice", price_type, branch_id, item_subno, item_id, null, null);
        }

        /// <summary>
        /// 单品折扣：按原价乘折扣率
        /// </summary>
        public PosTspecPriceNew1 GetSingleDiscountPrice(string branch_id, string item_subno, int item_id, decimal item_price)
        {
            // The price is computed in SQL from the caller's price. For example, item_price 20.00
            // with discount 0.85 gives round(17.000,2) = 17.00, and the ascending order then picks
            // the deepest discount.
            return GetPrice("round(@item_price*discount,2)", SingleDiscount, branch_id, item_subno, item_id, item_price, null);
        }

        public PosTspecPriceNew1 GetSingleSpecialPrice(string branch_id, string item_subno, int item_id)
        {
            return GetPrice("new_saleprice", SingleSpecial, branch_id, item_subno, item_id, null, null);
        }

        /// <summary>
        /// 会员卡类型的折扣价
        /// </summary>
        public PosTspecPriceNew1 GetMemberDiscountPrice(string branch_id, string item_subno, int item_id, string card_type, decimal item_price)
        {
            // Same computation as the single-item discount, limited to rules whose other_flag
            // equals card_type.
            return GetPrice("round(@item_price*discount,2)", MemberDiscount, branch_id, item_subno, item_id, item_price, card_type);
        }

        public PosTspecPriceNew1 GetMemberSpecPrice(string branch_id, string item_subno, int item_id, string card_type)
        {
            return GetPrice("new_saleprice", MemberSpecial, branch_id, item_subno, item_id, null, card_type);
        }

        /// <summary>
        /// 第N件特价规则(buy_qty为第几件)
        /// </summary>
        public PosTspecPriceNew1 GetDecuplePromotion(string branch_id, string item_subno, int item_id)
        {
            // Returns the lowest new_saleprice among matching rules, with buy_qty returned
            // alongside for the caller to apply.
            return GetPrice("new_saleprice", Decuple, branch_id, item_subno, item_id, null, null);
        }

        private PosTspecPriceNew1 GetPrice(string priceExpr, string price_type, string branch_id, string item_subno, int item_id, decimal? item_price, string card_type)
        {
            // The Replace matches the exact text "select top 1 new_saleprice," at the start of
            // PriceColumns; if that prefix changes, the expression is no longer substituted. The
            // alias keeps the name new_saleprice, so "order by new_saleprice" sorts by the
            // computed value. The item matches on either item_id or item_subno.
            string sql = PriceColumns.Replace("select top 1 new_saleprice,", "select top 1 " + priceExpr + " as new_saleprice,")
                         + "price_type=@price_type and (item_id=@item_id or item_subno=@item_subno) and" + ValidConditionById
                         + (card_type == null ? "" : " and other_flag=@card_type ")
                         + " order by new_saleprice";
            // @item_id and @item_subno are both bound on every call because the filter ORs them.
            var pars = new List<DbPars>
            {
                PdaSql.Str("@price_type", price_type, 10), PdaSql.Int("@item_id", item_id), PdaSql.Str("@item_subno", item_subno, 50), PdaSql.Str("@branch_id", branch_id, 50)
            };
            // @item_price is added only for the discount lookups, whose expression refers to it.
            if (item_price.HasValue)
            {
                pars.Add(PdaSql.Dec("@item_price", item_price));
            }
            // A non-null card_type both adds the other_flag filter and binds @card_type. Passing
            // "" still filters, matching rules whose other_flag is "".
            if (card_type != null)
            {
                pars.Add(PdaSql.Str("@card_type", card_type, 50));
            }
            // With top 1 and an ascending sort, rules with equal prices come back in whatever
            // order SQL Server returns them.
            return DBHelper.Instance.GetModel<PosTspecPriceNew1>(ProcessRMType.SQL, sql, pars.ToArray(), DbModelType.SqlServer);
        }

        /// <summary>
        /// 会员当天在门店已买该商品的数量(限购每日次数用)
        /// </summary>
        public decimal GetLimitedNumberOfTimesPerDay(string item_subno, string branch_id, string vip_no)
        {
            // Sums sale_qty over today's sales of the item to this member at the store.
            // datediff(day,...)=0 compares calendar days, so a sale at 23:59 yesterday is
            // excluded. The store ID is mapped to branch_no through bi_t_branch_info because the
            // sales master stores the number.
            string sql = "select isnull(sum(d.sale_qty),0) from pos_t_saless_detail d inner join pos_t_saless_master m on m.sheet_no=d.sheet_no "
                         + "where d.item_subno=@item_subno and m.branch_no in (select branch_no from bi_t_branch_info where branch_id=@branch_id) and m.vip_no=@vip_no and datediff(day,m.oper_date,getdate())=0";
            // isnull(...,0) makes an empty match return "0", and ToDecimal parses the text.
            return ToDecimal(DBHelper.Instance.GetModelStr(ProcessRMType.SQL, sql,
                new[] { PdaSql.Str("@item_subno", item_subno, 50), PdaSql.Str("@branch_id", branch_id, 50), PdaSql.Str("@vip_no", vip_no, 50) }, DbModelType.SqlServer));
        }

        /// <summary>
        /// 按该特价规则(flow_id)在门店已售出的数量(限量特价的剩余量用)
        /// </summary>
        public decimal GetWholesalePurchase(string item_subno, string branch_id, string flow_id)
        {
            // Sums sales whose spec_flowid carries this rule's flow_id, with no date limit, so
            // sales from the rule's whole life are counted.
            string sql = "select isnull(sum(d.sale_qty),0) from pos_t_saless_detail d inner join pos_t_saless_master m on m.sheet_no=d.sheet_no "
                         + "where d.spec_flowid=@flow_id and d.item_subno=@item_subno and m.branch_no in (select branch_no from bi_t_branch_info where branch_id=@branch_id)";
            return ToDecimal(DBHelper.Instance.GetModelStr(ProcessRMType.SQL, sql,
                new[] { PdaSql.Str("@flow_id", flow_id, 50), PdaSql.Str("@item_subno", item_subno, 50), PdaSql.Str("@branch_id", branch_id, 50) }, DbModelType.SqlServer));
        }

        /// <summary>
        /// 整单满减：满额不超过amount的最高一档(含特价商品的规则，other_flag为"1")
        /// </summary>
        public PosTspecPriceNewMJ GetMJSpeacil(decimal amount, string branch_no)
        {
            return GetMJ(amount, branch_no, "1");
        }

        /// <summary>
        /// 整单满减：不含特价商品的规则(other_flag不为"1")
        /// </summary>
        public PosTspecPriceNewMJ GetMJNoSpeacil(decimal amount, string branch_no)
        {
            // Any value other than "1" takes GetMJ's else branch. That branch selects rules whose
            // other_flag is not "1", including NULL, which isnull turns into "0".
            return GetMJ(amount, branch_no, "0");
        }

        private PosTspecPriceNewMJ GetMJ(decimal amount, string branch_no, string other_flag)
        {
            // Example: with tiers of Full_amt 100 and 200 and an amount of 150, Full_amt<=150
            // keeps only 100, which is returned. An amount of 250 returns the 200 tier. Unlike
            // GetPrice, this filter takes the store number through ValidCondition.
            string sql = "select top 1 * from pos_t_spec_price_new where price_type=@price_type and Full_amt<=@amount and isnull(other_flag,'0')"
                         + (other_flag == "1" ? "='1'" : "<>'1'") + " and" + ValidCondition + " order by Full_amt desc";
            // price_type is fixed to the full-reduction constant, so only those rules are
            // considered.
            return DBHelper.Instance.GetModel<PosTspecPriceNewMJ>(ProcessRMType.SQL, sql,
                new[] { PdaSql.Str("@price_type", FullReduction, 10), PdaSql.Dec("@amount", amount), PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer);
        }

        private static decimal ToDecimal(string value)
        {
            decimal d;
            // Null, blank or non-numeric text yields 0m, and parsing uses the current culture's
            // number format.
            return decimal.TryParse(value, out d) ? d : 0m;
        }
    }
}
