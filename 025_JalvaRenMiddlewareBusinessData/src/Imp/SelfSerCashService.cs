using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Model.Data.Promotion;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 贝莱顿 self-checkout pricing: each basket line is priced by the brand-POS item lookup
    /// (ItemYSDI.GetPosItemDetail, procedure ma_pr_get_pos_item_detail) on the business database,
    /// with the member's card type, preferential type and discount from the middle platform when it is in use.
    /// </summary>
    public class SelfSerCashService
    {
        /// <summary>
        /// The database settings are those of the business database, which the lookup reads
        /// through its own helper.
        /// </summary>
        public SelfSerCashService(string serviceName, string loginName, string loginPass, string dataBaseName, string loginType)
        {
        }

        /// <summary>
        /// Lines with the same code are priced once for their summed count; codes the lookup
        /// does not resolve (Ret not "1" or no row) go to ErrorItemList.
        /// </summary>
        public PromotionModel GetSelfSerCashItemDetails(ItemPriceReq2 req, bool isCyraVia, string cardType, string preferentialType, double discount)
        {
            var model = new PromotionModel { ItemList = new List<Item>(), ErrorItemList = new List<ErrorItemSubno>(), ReduceCashInfo = new reducecash(), GiftItems = new List<Item>() };
            var lines = (req?.itemlist ?? new List<CombinationReq5>()).GroupBy(x => x.itemsubno).Select(g => new { subno = g.Key, qty = g.Sum(y => y.count) });
            foreach (var line in lines)
            {
                MaPrGetPosItemDetailResp row = new ItemYSDI().GetPosItemDetail(new MaPrGetPosItemDetailReq
                {
                    BranchNo = req.branchno ?? "", ItemSubno = line.subno ?? "", VipNo = req.vipno ?? "", ItemId = "", CounterNo = "",
                    VipType = isCyraVia ? cardType ?? "" : "", PreferentialType = isCyraVia ? preferentialType ?? "" : "",
                    Discount = isCyraVia ? discount.ToString(CultureInfo.InvariantCulture) : "", sellway = ""
                })?.Data;
                if (row == null || row.Ret != "1")
                {
                    model.ErrorItemList.Add(new ErrorItemSubno { ItemSubNo = line.subno, Msg = row == null ? "商品不存在" : row.Msg });
                    continue;
                }
                decimal source = Number(row.OriginalPrice);
                decimal sale = Number(row.SalePrice);
                model.ItemList.Add(new Item
                {
                    item_no = row.ItemId,
                    item_subno = row.ItemSubno ?? line.subno,
                    item_name = row.ItemName,
                    unit_no = row.UnitNo,
                    item_size = row.ItemSize,
                    source_price = source,
                    sale_price = sale,
                    spec_flag = row.SpecFlag,
                    spec_flowid = row.SpecFlowId,
                    deduct_rate = row.DeductRate,
                    res_item = row.ResItem,
                    res_amt = row.ResAmt,
                    min_saleprice = row.MinSalePrice,
                    item_clsno = row.ItemClsId,
                    sale_qty = line.qty,
                    subtotal = sale * line.qty,
                    Sourcesubtotal = source * line.qty
                });
            }
            return model;
        }

        private static decimal Number(string value)
        {
            decimal d;
            return decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0M;
        }
    }
}
