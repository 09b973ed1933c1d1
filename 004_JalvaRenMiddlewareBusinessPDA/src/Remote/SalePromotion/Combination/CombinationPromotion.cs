/*
 * Prices a basket under combination packages. Request items are split into fresh, ordinary and
 * rejected ones, the ordinary items are matched against package rules read through
 * PosTSpecPriceNew, and each package may be used a whole number of times. A scheme is a list of
 * package use counts, one per TaocanDic entry in its enumeration order. Schemes are built greedily
 * and then by backtracking into FangAnMetrix, each is priced as package prices plus leftover items
 * at their single price, and the cheapest becomes a PromotionResp. Leftovers and fresh items are
 * priced by separate helpers, and the lists here are appended to but never cleared within the
 * class.
 */
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Combination;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.FangAn;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;


namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Combination
{
    /// <summary>
    /// GetPrice is the entry point; an instance keeps the intermediate lists and scheme matrix of a
    /// calculation in its properties, and every private step reads or writes them.
    /// </summary>
    public class CombinationPromotion : AbsPromotion
    {
        /// <summary>
        /// Passed to every PosTSpecPriceNew.GetList query here, so only rules stored under this
        /// type are read.
        /// </summary>
        public override string PromotionType { get; set; } = "AG";

        /// <summary>
        /// 错误的条码
        /// </summary>
        public List<ErrorItem> ErrorItemList { get; set; } = new List<ErrorItem>();

        /// <summary>
        /// 非生鲜商品请求列表
        /// </summary>
        public List<CombinationReq> NoFreshMerchandiseListReq { get; set; } = new List<CombinationReq>();

        /// <summary>
        /// 生鲜商品请求列表
        /// </summary>
        public List<CombinationReq> FreshMerchandiseListReq { get; set; } = new List<CombinationReq>();

        /// <summary>
        /// 非生鲜商品没有包含在套餐里的商品
        /// </summary>
        public List<CombinationReq4> NoFreshMerchandiseNotIncludedInThePackageListReq { get; set; } = new List<CombinationReq4>();

        /// <summary>
        /// 套餐集合
        /// </summary>
        public Dictionary<string, List<Goods>> TaocanDic { get; set; } = new Dictionary<string, List<Goods>>();

        /// <summary>
        /// 方案集合
        /// </summary>
        public List<List<int>> FangAnMetrix { get; set; } = new List<List<int>>();

        /// <summary>
        /// 获取到促销信息，包括商品金额，商品单品价格，错误商品列表
        /// </summary>
        /// <returns></returns>
        public PromotionResp GetPrice(List<CombinationReq> reqSource)
        {
            //初始化非生鲜商品、生鲜商品商品、错误的商品
            InitReqParm(reqSource);
            // Only ordinary items can form packages, so a request with nothing but fresh or
            // rejected items returns null instead of a response.
            if (NoFreshMerchandiseListReq.Count == 0)
            {
                return null;
            }

            // Can throw when no ordinary item resolves or no rule matches; those exceptions are
            // not caught here and reach the caller of GetPrice.
            GetTaoCanDic();
            // Empty when every voucher found lacks at least one required rule row, so no package
            // can be formed and null is returned.
            if (TaocanDic.Count==0)
            {
                return null;
            }
            //初始化一个方案一
            var fangAn1 = InitFangAn();
            //将方案一存储到方案矩阵集合里
            FangAnMetrix.Add(fangAn1);
            //克隆一份非生鲜商品请求列表，后面的商品数量递减，事先将NoFreshMerchandiseListReq数据存入一份
            var reqObjCopy = CloneNoFreshMerchandiseListReq();
            //得到当前方案使用的哪些商品明细
            GetItemDetail(fangAn1, reqObjCopy, 0);
            //计算此后的所有方案
            GetCalcuFangAn(1);
            //得到所有方案的价格200000，200001，200002，200003
            var fangAnPriceDic = GetFangAnPrice();
            //得到方案key中的最低价格
            var targetFangAn = fangAnPriceDic.First(r => r.Value == fangAnPriceDic.Select(s => s.Value).Min());
            //得到返回结果，根据一个最低价格的方案，得到促销的商品的总价、单价
            return GetLastResult(targetFangAn);
        }



        /// <summary>
        /// 得到套餐集合
        /// 例如套餐里有挂面、青岛、凉拌菜的，该集合为：｛｛大路挂面，1，4.5m｝，｛青岛啤酒，3，6.5m｝，{凉拌菜，4，6.5m}｝
        /// </summary>
        private void GetTaoCanDic()
        {
            // Packages are added in the order their voucher numbers first appear in the filtered
            // rule rows, and that order becomes the column order of every scheme.
            var dic = new Dictionary<string, List<Goods>>();
            //拿到所有通过匹配和不匹配的促销规则的价格规则集合
            //遍历得到的套餐
            foreach (var m in GetRealMatchAndGoodPromotionList().GroupBy(r => r.voucher_no)
                .Select(s => new { VoucherNo = s.Key, RealMatchedFromDBPromotionList = s }))
            {
                var goodsList = new List<Goods>();
                //遍历一个套餐里的所有商品
                foreach (var item in m.RealMatchedFromDBPromotionList)
                {
                    //存储在goodsList中
                    goodsList.Add(new Goods { BuyCount = Convert.ToInt32(item.buy_qty), InnerNewPrice = item.new_saleprice, ItemSubNo = item.item_subno });
                }
                //存储
                dic.Add(m.VoucherNo, goodsList);
                goodsList = null;
            }

            // Replaced as a whole rather than merged, so only the packages found in this run
            // remain.
            TaocanDic = dic;
        }

        /// <summary>
        /// 初始情况需要分析的基础数据
        /// </summary>
        /// <param name="reqSource"></param>
        private void InitReqParm(List<CombinationReq> reqSource)
        {
            // An item either goes to the fresh list, goes to the ordinary list, is recorded in
            // ErrorItemList, or ends the whole call with an exception.
            foreach (var reqItem in reqSource)
            {
                try
                {
                    // IsFreshMerchandise can throw CommodityPriceException, which is turned into
                    // an error entry for this item instead of failing the request.
                    if (!new FreshMerchandise().IsFreshMerchandise(reqItem.itemsubno, reqItem.branchno))
                    {
                        // Fresh items skip this check; ordinary items with a zero or negative
                        // count are reported and kept out of every scheme.
                        if (reqItem.count <= 0)
                        {
                            ErrorItemList.Add(new ErrorItem() { ItemSubNo = reqItem.itemsubno, Msg="普通商品数量不能为空" });
                        }
                        else
                        {
                            NoFreshMerchandiseListReq.Add(reqItem);
                        }
                    }
                    else
                    {
                        FreshMerchandiseListReq.Add(reqItem);
                    }
                }
                catch (CommodityPriceException ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InitReqParm GetReqObj:", "InitReqParm,  result:" + ex.Message + ex.StackTrace);
                    ErrorItemList.Add(new ErrorItem() { ItemSubNo = reqItem.itemsubno, Msg= "该商品不允许前台销售" });
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InitReqParm GetReqObj:", "InitReqParm,  result:" + ex.Message + ex.StackTrace);
                    // Any other exception is logged and rethrown, which ends the whole GetPrice
                    // call.
                    throw ex;
                }
            }

        }

        /// <summary>
        /// 最后得到促销的计算结果
        /// </summary>
        /// <returns></returns>
        private PromotionResp GetLastResult(KeyValuePair<string, decimal> targetFangAn)
        {
            // The caller receives the collected ErrorItemList through the result.
            var result = new PromotionResp() { ItemList = new List<SingleProductResp>(), ErrorItemList = new List<ErrorItem>(this.ErrorItemList) };
            // Built from NoFreshMerchandiseListReq after prices were set, with remaincount equal
            // to the requested count; the loop below lowers it for each package use.
            NoFreshMerchandiseNotIncludedInThePackageListReq = GetNoFreshMerchandiseNotIncludedInThePackageListReq();
            // The key is the scheme's counts joined with commas, as built in GetFangAnPrice, so
            // position i is the use count of the i-th TaocanDic entry.
            var ways = targetFangAn.Key.Split(',');
            for (int i = 0; i < ways.Count(); i++)
            {
                // Packages not used in the chosen scheme produce no detail entry.
                if (Convert.ToInt32(ways[i]) > 0)
                {
                    var promotionTaocanResp = new PromotionTaoCanResp();
                    // ElementAt(i) matches column i because TaocanDic is not changed between
                    // building the schemes and reading them back here.
                    promotionTaocanResp.VoucherNo = TaocanDic.ElementAt(i).Key;
                    promotionTaocanResp.Count = Convert.ToInt32(ways[i]);
                    foreach (var item in TaocanDic.ElementAt(i).Value)
                    {
                        // The package amount is BuyCount times package price times uses, summed
                        // over its items; for example 2 of an item at 3.5 in a package used 3
                        // times adds 21.
                        promotionTaocanResp.Amt += item.BuyCount * item.InnerNewPrice * promotionTaocanResp.Count;
                    }
                    var taocanItemList = new List<PromotionTaoCanItem>();
                    foreach (var item in TaocanDic.ElementAt(i).Value)
                    {
                        // Package item codes come from matched request items, so an entry with
                        // that code is looked up; its remaincount drops by the units the package
                        // uses consume.
                        NoFreshMerchandiseNotIncludedInThePackageListReq.Where(r => r.itemsubno == item.ItemSubNo).FirstOrDefault().remaincount -= item.BuyCount * promotionTaocanResp.Count;
                        taocanItemList.Add(new PromotionTaoCanItem() { Count=item.BuyCount * promotionTaocanResp.Count, ItemSubNo=item.ItemSubNo });
                    }
                    promotionTaocanResp.DetailList = taocanItemList;
                    result.TaoCanDetailList.Add(promotionTaocanResp);
                    // TotalAmt collects the package amounts here; the helpers called below get the
                    // same result object.
                    result.TotalAmt += promotionTaocanResp.Amt;
                }
            }
            // The order matters: leftovers are priced only after remaincount has been lowered by
            // every used package.
            CalcNoPromotonGeneralPrice(result);
            CalcFreshPrice(result);
            // SourceTotalAmt is the price before any promotion, independent of the chosen scheme.
            CalcSourceAmt(result);
            return result;
        }

        /// <summary>
        /// 处理促销商品全部需要考虑的地方
        /// </summary>
        private void CalcSourceAmt(PromotionResp result)
        {
            //克隆一份非生鲜商品请求列表，后面的商品金额递减，事先将NoFreshMerchandiseListReq数据存入一份
            var reqObjCopy = CloneNoFreshMerchandiseListReq();
            decimal amt = 0;
            foreach (var item in reqObjCopy)
            {
                // Ordinary items count at their looked-up single price times the requested count;
                // rejected items were already removed from the list.
                amt += item.innerprice * item.Count;
            }
            if (FreshMerchandiseListReq.Count > 0)
            {
                var reqObjCopy2 = CloneFreshMerchandiseListReq();
                // Fresh entries are priced on the clone; when the lookup fails or the merchandise
                // is not FreshMerchandise, the entry keeps the cloned innerprice and count.
                SetTheOriginalPriceOfTheRequestedFreshCommodity(reqObjCopy2);
                foreach (var item in reqObjCopy2)
                {
                    amt += item.innerprice * item.Count;
                }
            }
            result.SourceTotalAmt = amt;
        }

        /// <summary>
        /// 没有参与促销的其他普通商品
        /// </summary>
        /// <param name="result"></param>
        private void CalcNoPromotonGeneralPrice(PromotionResp result)
        {
            // Items completely used up by packages are skipped below, so only units still outside
            // packages reach the helper.
            if (NoFreshMerchandiseNotIncludedInThePackageListReq.Count > 0)
            {
                var reqCombo = new List<CombinationReq4>();
                foreach (var item in NoFreshMerchandiseNotIncludedInThePackageListReq)
                {
                    // A remaincount of zero means every unit went into packages, so the item is
                    // not priced again.
                    if (item.remaincount > 0)
                    {
                        reqCombo.Add(new CombinationReq4
                        {
                            branchno = item.branchno,
                            itemsubno = item.itemsubno,
                            vipno = item.vipno,
                            count = item.count,
                            remaincount = item.remaincount
                        });
                    }
                }
                // The helper receives the leftover units in remaincount alongside the full count,
                // and it also gets result.
                GeneralCombFangAnHelper.Create().GetGeneralItemFangAn(reqCombo, result);
            }
        }

        /// <summary>
        /// 得到生鲜促销的价格信息
        /// </summary>
        /// <param name="result"></param>
        private void CalcFreshPrice(PromotionResp result)
        {
            // Fresh items never enter packages; the whole fresh list as received is handed to
            // FreshFangAnHelper together with result.
            if (FreshMerchandiseListReq.Count > 0)
            {
                FreshFangAnHelper.Create().GetPromotionFangAn(FreshMerchandiseListReq, result);
            }
            
        }

        /// <summary>
        /// 在多条码组合达到促销门槛的查询里，先查询所有商品的促销价格信息，
        /// 再筛选出来，达到促销标准的商品信息。
        /// </summary>
        /// <returns></returns>
        private List<PosTspecPriceNew> GetRealMatchAndGoodPromotionList()
        {
            // This must run before the rule query because it replaces each item code with the
            // resolved one, sets innerprice and itemstatus, and drops items that cannot be
            // resolved.
            SetTheOriginalPriceOfTheRequestedCommodity(NoFreshMerchandiseListReq);
            //拿到所有通过匹配和不匹配的促销规则的价格规则集合
            var allmatch = GetAllTheMatchingAndMismatchingPromotionalRulesForGoods(NoFreshMerchandiseListReq);
            //拿到匹配的价格促销规则的套餐集合
            var allVoucherNoList = allmatch.Select(r => r.voucher_no).Distinct().ToList();
            //遍历，然后拿到所有的金额套餐号
            var allVoucherNoCount = allVoucherNoList.Count();
            //概括所有规则的一个方案，比如档请求的4个商品匹配 超市1 超市2 超市3 超市4三个套餐对应着，则在方案里
            //填写挂面：1,青岛：3，凉拌菜：4
            StringBuilder sb = new StringBuilder("and (");
            //查询需要达到的促销门槛的方案
            for (int i = 0; i < allVoucherNoCount; i++)
            {
                // allVoucherNoList has at least one entry, since the called method throws on an
                // empty rule list, so the clause always has a term; quotes in voucher numbers are
                // doubled.
                sb.Append("voucher_no='" + EscapeSqlText(allVoucherNoList[i]) + "'");
                if (i != (allVoucherNoCount - 1))
                {
                    sb.Append(" or ");
                }
                
            }
            sb.Append(")");
            //得到所有匹配和不匹配的促销方案集合
            var NameStrAllVouchtno = (from v in new PosTSpecPriceNew().GetList(sb.ToString(), PromotionType)
                                          .Select(r => new
                                          {
                                              voucher_no = r.voucher_no,
                                              gn = r.gn,
                                              buy_qty = r.buy_qty                   //零值标识购物量不够，亦简化数据量
                                          }).Distinct()
                                      join m in allmatch on new { voucher_no = v.voucher_no, gn = v.gn } equals new { voucher_no = m.voucher_no, gn = m.gn } into temp
                                      from tt in temp.DefaultIfEmpty()
                                      where v.buy_qty != 0
                                      select new { v = v, tt = tt, vno = v.voucher_no, tno = tt == null ? "" : tt.voucher_no, gn = tt == null ? 0 : tt.gn })
                          .Where(r => r.tno == "").Select(r => r.vno);

            // NameStrAllVouchtno holds voucher numbers with a rule row of nonzero buy_qty whose
            // (voucher_no, gn) pair has no matched row, so the basket cannot supply that part; for
            // example, if a voucher has rows gn 1 and 2 and only gn 1 matched, the left join
            // leaves gn 2 without a partner and the voucher is excluded.
            var res = new List<PosTspecPriceNew>();
            foreach (var item in allmatch)
            {
                // NameStrAllVouchtno is a deferred query, so each Contains call runs the join
                // again over the rows already read.
                if (!NameStrAllVouchtno.Contains(item.voucher_no))
                {
                    res.Add(item);
                }
            }
            return res;
        }

        /// <summary>
        /// 得到所有的不管匹配不匹配的促销规则
        /// </summary>
        /// <returns></returns>
        private List<PosTspecPriceNew> GetAllTheMatchingAndMismatchingPromotionalRulesForGoods(List<CombinationReq> req)
        {
            
            StringBuilder sb = new StringBuilder("and (");
            StringBuilder sb2 = new StringBuilder();
            var filterRsl=req.Where(r => r.itemstatus);
            var reqFilter = filterRsl == null ? null : filterRsl.ToList();
            //将　大路挂面(1)、青岛(2)、之心水果玉米个(3)三个
            if (reqFilter != null && reqFilter.Count > 0)
            {
                for (int i = 0; i < reqFilter.Count(); i++)
                {
                    // Each item adds one term for rule rows with its code that need no more than
                    // the requested count; for example an item with count 3 matches rows with
                    // buy_qty 1, 2 or 3 but not 4.
                    sb2.Append("(item_subno='" + EscapeSqlText(reqFilter[i].itemsubno) + "' and buy_qty<=" + reqFilter[i].count.ToString() + ")");
                    if (i != (reqFilter.Count() - 1))
                    {
                        sb2.Append(" or ");
                    }
                }
            }
            // Empty when no item had itemstatus set, that is, none resolved to merchandise.
            if (sb2.Length==0)
            {
                throw new RequestCommodityBarCodeDoesNotExistCorrespondingCommoditiesException("请求商品条码不存在对应商品");
            }
            sb.Append(sb2);
            sb.Append(")");

            //拿到所有的过滤出来的金额组合规则
            var temp = new PosTSpecPriceNew().GetList(sb.ToString(), PromotionType);
            // Both failures throw typed exceptions carrying the message, and nothing in this class
            // catches them.
            if (temp == null||temp.Count==0)
            {
                throw new ThereAreNoMatchingPromotionalRulesForAllGoodsException("所有商品没有匹配的促销规则");
            }
            return temp;

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Doubling single quotes keeps the value inside the quoted literal; null stays null
            // and is concatenated as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 设置单品的原始价格
        /// </summary>
        /// <param name="req"></param>
        private void SetTheOriginalPriceOfTheRequestedCommodity(List<CombinationReq> req)
        {
            // Works on the list passed in, which is NoFreshMerchandiseListReq itself, so prices,
            // codes and removals carry over into every later clone.
            for (int i = 0; i < req.Count; i++)
            {
                AbsMerchandise merchandise = null;
                try
                {
                    merchandise = AbsMerchandise.Create(new BasePromotionReqItem() { BranchNo = req[i].branchno, ItemSubNo= req[i].itemsubno, VipNo=req[i].vipno, Count=req[i].count });
                    // The code is replaced by the one the merchandise resolves to, and rule rows
                    // and packages are later matched against this replaced code.
                    req[i].itemsubno = merchandise.ItemSubNo;
                    req[i].innerprice = merchandise.SourcePrice;
                    // itemstatus admits the item to the rule query built in
                    // GetAllTheMatchingAndMismatchingPromotionalRulesForGoods.
                    req[i].itemstatus = true;
                }
                catch (Exception ex)
                {
                    // An item that cannot be resolved is logged, reported as an error and left out
                    // of every scheme, as InitReqParm does with a rejected item.
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CombinationPromotion GetRealMatchAndGoodPromotionList:", "GetRealMatchAndGoodPromotionList,  result:" + ex.Message + ex.StackTrace);
                    ErrorItemList.Add(new ErrorItem() { ItemSubNo = req[i].itemsubno, Msg = "请求商品条码不存在对应商品" });
                    // i-- keeps the index on the element that shifts into the removed slot, so no
                    // item is skipped.
                    req.RemoveAt(i--);
                }
            }
        }

        /// <summary>
        /// 为了生鲜存储原价
        /// </summary>
        /// <param name="req"></param>
        private void SetTheOriginalPriceOfTheRequestedFreshCommodity(List<CombinationReq3> req)
        {
            for (int i = 0; i < req.Count; i++)
            {
                FreshMerchandise merchandise = null;
                try
                {
                    // The as cast yields null for merchandise that is not FreshMerchandise, and
                    // the entry is then left as cloned.
                    merchandise = (AbsMerchandise.Create(new BasePromotionReqItem() { BranchNo = req[i].BranchNo, ItemSubNo = req[i].ItemSubNo, VipNo = req[i].VipNo }) as FreshMerchandise);
                    if (merchandise != null)
                    {
                        req[i].ItemSubNo = merchandise.ItemSubNo;
                        req[i].innerprice = merchandise.SourcePrice;
                        // Count becomes ResQty from the merchandise rather than the requested
                        // count, so SourceTotalAmt uses that quantity for fresh items.
                        req[i].Count = merchandise.ResQty;
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged; the entry keeps its cloned values and still counts
                    // toward the total.
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CombinationPromotion GetRealMatchAndGoodPromotionList:", "GetRealMatchAndGoodPromotionList,  result:" + ex.Message + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// 计算所有方案，返回一个 key（方案次序号，每个套餐使用数量），value（总共的金额数）的结果集
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, decimal> GetFangAnPrice()
        {
            var result = new Dictionary<string, decimal>();
            for (int i = 0; i < FangAnMetrix.Count; i++)
            {
                //克隆一份非生鲜商品请求列表，后面的商品数量递减，事先将NoFreshMerchandiseListReq数据存入一份
                var reqObjCopy2 = CloneNoFreshMerchandiseListReq();
                decimal fangAnval = 0;
                //递减NoFreshMerchandiseListReq
                List<string> dicKeyCopy = new List<string>(TaocanDic.Keys);
                // Column j of a scheme is the use count of the j-th key, the same order
                // GetLastResult reads with ElementAt.
                for (int j = 0; j < TaocanDic.Count; j++)
                {
                    foreach (var item in TaocanDic[dicKeyCopy[j]])
                    {
                        // The clone entry is found by code, and the first entry with that code
                        // takes the whole reduction.
                        var reqObj = reqObjCopy2.Where(r => r.ItemSubNo == item.ItemSubNo).FirstOrDefault();
                        fangAnval += item.InnerNewPrice * item.BuyCount * FangAnMetrix[i][j];
                        reqObj.Count = reqObj.Count - (item.BuyCount * FangAnMetrix[i][j]);
                    }
                }
                foreach (var item in reqObjCopy2)
                {
                    // Leftover units are priced at the single price; with package A of 1 x at 4,
                    // package B of 2 x at 7 and 3 units of x at 5, scheme 1,1 costs 4 + 7 + 5 = 11
                    // and 3,0 costs 12.
                    if (item.Count!=0)
                    {
                        fangAnval += item.innerprice* item.Count;
                    }
                }
                // The key is the counts joined by commas, for example "1,1", which GetLastResult
                // splits back into counts.
                result.Add(String.Join<int>(",", (FangAnMetrix[i])), fangAnval);
            }
            // GetPrice takes the first entry with the lowest total, so on a tie the first one in
            // enumeration order wins.
            return result;
        }



        #region 获得所有方案

        /// <summary>
        /// 计算方案
        /// </summary>
        /// <param name="fangAnIndex"></param>
        /// <returns></returns>
        private void GetCalcuFangAn(int fangAnIndex)
        {
            //将套餐的key值克隆出来
            var taocanKeys = new List<string>(TaocanDic.Keys);
            var lastElement = FangAnMetrix.Last();
            var fangAnCount = FangAnMetrix.Count();
            // Generation stops once the newest scheme uses no package at all; that all-zero scheme
            // stays in the matrix and is priced as buying every item singly.
            if (lastElement.Sum() == 0)
            {
                return;
            }
            //和第一个方案相同
            var fangAn1 = InitFangAn();
            //填入第一步矩阵方案集合
            FangAnMetrix.Add(fangAn1);
            //套餐的数量
            var taocanCount = taocanKeys.Count();

            // previousFangAnMetrix is the new, still all-zero scheme just added, and
            // previousFangAnWay is the one before it.
            var previousFangAnMetrix = FangAnMetrix.Last();

            //方案数
            var fangAnLen = FangAnMetrix.Count();

            //上一个方案
            var previousFangAnWay = FangAnMetrix[fangAnLen - 2];

            var itemIndex = 0;
            for (int i = 0; i < taocanKeys.Count; i++)
            {
                // The new scheme starts as a copy of the previous one.
                previousFangAnMetrix[i] = previousFangAnWay[i];
            }

            // Backtracking lowers the last nonzero count by one, then refills later packages
            // greedily; with A of 1 x, B of 2 x and 3 units of x the schemes are 3,0 then 2,0 then
            // 1,1 then 1,0 then 0,1 then 0,0.
            for (int i = taocanKeys.Count - 1; i >= 0; i--)
            {
                if (previousFangAnMetrix[i] > 0)
                {
                    previousFangAnMetrix[i]--;
                    // itemIndex is the first package after the lowered one; only those are
                    // refilled, so the lowered count is not filled straight back up.
                    itemIndex = i + 1;
                    break;
                }

            }

            //克隆一份非生鲜商品请求列表，后面的商品数量递减，事先将NoFreshMerchandiseListReq数据存入一份
            var reqObjCopy2 = CloneNoFreshMerchandiseListReq();
            //递减NoFreshMerchandiseListReq
            Reduce(TaocanDic, FangAnMetrix[fangAnIndex], reqObjCopy2);
            //得到此方案使用的明细购买商品item信息
            GetItemDetail(fangAn1, reqObjCopy2, itemIndex);
            //提前释放内存
            fangAn1 = null;
            reqObjCopy2 = null;
            // fangAnIndex stays equal to the index of the scheme just added, so Reduce works on
            // it; each scheme adds one level of recursion, so the call depth grows with the number
            // of schemes.
            fangAnIndex++;
            GetCalcuFangAn(fangAnIndex);
        }



        /// <summary>
        /// 按方案递减商品请求数量
        /// </summary>
        /// <param name="taocan"></param>
        /// <param name="goodTaoCanItem1"></param>
        /// <param name="reqObjCopy2"></param>
        private void Reduce(Dictionary<string, List<Goods>> taocan, List<int> goodTaoCanItem1, List<CombinationReq2> reqObjCopy2)
        {
            var taocanKeyStr = new List<int>();
            // Subtracts BuyCount times the use count for every item of every used package from the
            // clone; the inner loop over keys only locates key i.
            for (int i = 0; i < goodTaoCanItem1.Count; i++)
            {
                if (goodTaoCanItem1[i] != 0)
                {
                    List<string> dicKey = new List<string>(taocan.Keys);
                    for (int j = 0; j < taocan.Count; j++)
                    {
                        if (j == i)
                        {
                            foreach (var item in taocan[dicKey[j]])
                            {
                                var reqObj = reqObjCopy2.Where(r => r.ItemSubNo == item.ItemSubNo).FirstOrDefault();
                                reqObj.Count = reqObj.Count - (item.BuyCount * goodTaoCanItem1[i]);
                            }

                        }
                    }

                }

            }
        }
        #endregion




        /// <summary>
        /// 初始化方案
        /// 对应的是矩阵方案的第一个方案
        /// </summary>
        /// <returns></returns>
        private List<int> InitFangAn()
        {
            List<int> fangAn1 = new List<int>();
            // One zero per package, so every scheme has TaocanDic.Count columns.
            foreach (var item in TaocanDic)
            {
                fangAn1.Add(0);
            }
            return fangAn1;
        }


        /// <summary>
        /// 非生鲜商品，商品数据克隆
        /// </summary>
        /// <returns></returns>
        private List<CombinationReq2> CloneNoFreshMerchandiseListReq()
        {
            var reqObjCopy = new List<CombinationReq2>();
            foreach (var item in this.NoFreshMerchandiseListReq)
            {
                // New objects are built so schemes can lower Count without touching
                // NoFreshMerchandiseListReq; canreduce starts false, which GetItemDetail relies
                // on.
                reqObjCopy.Add(new CombinationReq2() { BranchNo = item.branchno, VipNo = item.vipno, Count = item.count, ItemSubNo = item.itemsubno,innerprice=item.innerprice, canreduce = false });
            }
            return reqObjCopy;
        }

        /// <summary>
        /// 生鲜商品克隆
        /// </summary>
        /// <returns></returns>
        private List<CombinationReq3> CloneFreshMerchandiseListReq()
        {
            var reqObjCopy = new List<CombinationReq3>();
            foreach (var item in this.FreshMerchandiseListReq)
            {
                // Separate copies let the fresh price lookup overwrite count and price without
                // changing FreshMerchandiseListReq.
                reqObjCopy.Add(new CombinationReq3() { BranchNo = item.branchno, VipNo = item.vipno, Count = item.count, ItemSubNo = item.itemsubno, innerprice = item.innerprice, canreduce = false });
            }
            return reqObjCopy;
        }

        /// <summary>
        /// 计算非生鲜促销组合的最前面的方案 根据这个方案
        /// </summary>
        /// <returns></returns>
        public List<CombinationReq4> GetNoFreshMerchandiseNotIncludedInThePackageListReq()
        {
            var reqObjCopy = new List<CombinationReq4>();
            foreach (var item in NoFreshMerchandiseListReq)
            {
                // InitReqParm only admits ordinary items with a count above zero, so this keeps
                // every item in the list.
                if (item.count > 0)
                {
                    CombinationReq4 obj = new CombinationReq4();
                    obj.branchno = item.branchno;
                    obj.count = item.count;
                    obj.innerprice = item.innerprice;
                    obj.itemsubno = item.itemsubno;
                    obj.vipno = item.vipno;
                    // remaincount starts at the full count and GetLastResult lowers it for each
                    // package use.
                    obj.remaincount = item.count;
                    reqObjCopy.Add(obj);
                }
            }
            return reqObjCopy;
        }

        /// <summary>
        /// 得到需要组合的套餐对应的商品req集合
        /// </summary>
        private int GetItemDetail(List<int> goodTaoCanItem1, List<CombinationReq2> reqObjCopy1, int index)
        {
            List<string> dicKey = new List<string>(TaocanDic.Keys);

            for (int i = 0; i < TaocanDic.Count; i++)
            {
                // Packages before index keep the counts already in the scheme; from index on each
                // is taken as often as the remaining stock allows, in key order, so earlier
                // packages get priority.
                if (i >= index)
                {
                    while (true)
                    {
                        foreach (var goodItem in TaocanDic[dicKey[i]])//基于单个套餐内商品遍历
                        {
                            var reqObj = reqObjCopy1.Where(r => r.ItemSubNo == goodItem.ItemSubNo).FirstOrDefault();
                            // An item is flagged when one more package use leaves its count at
                            // zero or above.
                            if (reqObj.Count - goodItem.BuyCount >= 0)//库存校验
                            {
                                reqObj.canreduce = true;
                            }
                        }
                        // The package is taken only when the number of flagged clone entries
                        // equals its number of items; with 3 units of x and a package needing 1 x,
                        // it is taken three times and the fourth check fails.
                        if (reqObjCopy1.Where(r=>r.canreduce).Count() == TaocanDic[dicKey[i]].Count)
                        {
                            foreach (var goodItem in TaocanDic[dicKey[i]])
                            {
                                CombinationReq2 reqObj = reqObjCopy1.Where(r => r.ItemSubNo == goodItem.ItemSubNo).FirstOrDefault();
                                // Taking the package lowers each of its items by BuyCount and
                                // clears the flag for the next round.
                                reqObj.Count = reqObj.Count - goodItem.BuyCount;
                                reqObj.canreduce = false;
                            }
                            // goodTaoCanItem1 is the list already stored in FangAnMetrix, so the
                            // scheme is filled in place; continue tries the same package again,
                            // and break moves on to the next one.
                            goodTaoCanItem1[i]++;
                            continue;
                        }
                        break;
                    }

                }
            }
            return index;
        }
    }
}
