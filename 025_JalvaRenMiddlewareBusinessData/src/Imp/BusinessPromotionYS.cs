using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Model.Data.Promotion;
using JalvaRen.Middleware.Model.Data.UI;
using LordaTec.App_Code;
using LordaTec.BLL;
using LordaTec.DAO;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 云盛 basket pricing through the promotion engine (LordaTec PromotionBLL, with the 云盛
    /// rules on): contract price, special price, timed single-item promotion and
    /// brand/category/supplier discounts, per item and quantity.
    /// </summary>
    public class BusinessPromotionYS
    {
        /// <summary>
        /// Prices each item for its quantity at the branch, for the member when one is given (read
        /// with its balance and class); the promotion tables are read from the database once. An
        /// item split by a limited promotion gets the weighted price of its parts; spec_flowid
        /// holds the promotion sheets applied. code "0000" is success.
        /// </summary>
        public DalvevioResult<PromotionModel> GetItemPrice(List<Item> items, string branchNo, string vipNo)
        {
            var result = new DalvevioResult<PromotionModel>();
            try
            {
                if (BufferList.PromotionTable == null)
                {
                    BufferList.PromotionOutsideItem = new PromotionDao().GetPromotionOutsideItem();
                    BufferList.PromotionTable = new PromotionDao().GetPromotionTable();
                }
                var vip = string.IsNullOrWhiteSpace(vipNo) ? null : new VipDao().GetVip(vipNo.Trim());
                var bll = new PromotionBLL();
                foreach (var item in items ?? new List<Item>())
                {
                    var records = bll.GetItemPricebyPromotion(branchNo, vip, new LordaTec.Model.Item
                    {
                        Id = item.item_no,
                        BarCode = item.item_subno,
                        RetailPrice = (double)item.source_price,
                        MinRetailPrice = (double)item.min_saleprice,
                        ItemQty = (double)item.sale_qty,
                        ItemBrandId = item.item_brand.ToString(),
                        ItemClsId = item.item_clsid.ToString(),
                        ItemSupId = item.sup_id.ToString()
                    }, true);
                    decimal qty = (decimal)records.Sum(r => r.ItemQuantity);
                    decimal amount = (decimal)records.Sum(r => r.ItemPrice * r.ItemQuantity);
                    item.subtotal = Math.Round(amount, 2);
                    item.Sourcesubtotal = Math.Round(item.source_price * item.sale_qty, 2);
                    item.sale_price = qty == 0 ? item.source_price : Math.Round(amount / qty, 2);
                    item.spec_flowid = string.Join(",", records.Where(r => !string.IsNullOrEmpty(r.PromotionSheetId)).Select(r => r.PromotionSheetId));
                }
                result.code = "0000";
                result.msg = "成功";
                result.data = new PromotionModel { ItemList = items ?? new List<Item>(), ReduceCashInfo = new reducecash(), GiftItems = new List<Item>() };
            }
            catch (Exception ex)
            {
                result.code = "9999";
                result.msg = ex.Message;
                result.data = new PromotionModel { ItemList = new List<Item>(), ReduceCashInfo = new reducecash() };
            }
            return result;
        }
    }
}
