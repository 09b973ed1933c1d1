/*
 * Looks up item detail and price for a PDA scan. The product code from system settings chooses the
 * pricing path, and a data-layer result whose ret is "0" is marked with the PluMiss status.
 * GetItemList converts a batch of item requests into one promotion request. It forwards that
 * request to SalePromotionRemote.GetNewPromotion and has no exception handling of its own.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Model.PDA;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.Reflection;
using JalvaRen.Middleware.REST.Util;

using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Model.Data.Promotion;
#pragma warning disable CS0168 // 声明了变量“e”，但从未使用过

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 获取此单详情，如果门店不存在 此商品，则返回 -16
    /// </summary>
    public class SsPrGetItemDetailRemote : BaseBLL
    {
        /// <summary>
        /// 获取此单详情，如果门店不存在 此商品，则返回 -16
        /// </summary>
        /// <returns></returns>
        public Stream GetList(SsPrGetItemDetailRequest req)
        {
            ReturnModel<SsPrGetItemDetail> ret = new ReturnModel<SsPrGetItemDetail>
            {
                Data = new SsPrGetItemDetail()
            };
            try
            {
                // The configured product code decides the pricing path. Codes 27, 2 and 9 follow
                // PriceType; every other code always uses GetZiZhuShouYingSaoMaoGou.
                var exePrice = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
                //计算价格逻辑（指的是要不要调用存储过程）
                if (exePrice == "27" || exePrice == "2" || exePrice == "9")
                {
                    // PriceType 0 uses GetZiZhuShouYingSaoMaoGou and 1 uses
                    // GetLingShouKaiDanPrice. Any other value matches no case, so ret stays the
                    // initial model with an empty SsPrGetItemDetail.
                    switch (req.PriceType)
                    {
                        //控制价获取...
                        case 0:
                            //限制控货处的价格计算逻辑 是 本地计算逻辑， 计算方法， ssPrGetItemDetail，其他款，都有其他方法计算，自主收银&手机扫码购，只能通过 ssPrGetItemDetail方法
                            ret = new JalvaRen.Middleware.Data.PDA.SsPrGetItemDetail().GetZiZhuShouYingSaoMaoGou(req);
                            break;
                        //零售价价
                        case 1:
                            ret = new JalvaRen.Middleware.Data.PDA.SsPrGetItemDetail().GetLingShouKaiDanPrice(req);
                            break;
                    }
                }
                //验证在全门店中 是否门店存在此商品
                else
                {
                    ret = new JalvaRen.Middleware.Data.PDA.SsPrGetItemDetail().GetZiZhuShouYingSaoMaoGou(req);
                }
                // A data-layer ret of "0" is treated as a missing item. The message is taken from
                // Data.msg, and StatusNo becomes the numeric value of GetModelEnum.PluMiss as
                // text.
                if (ret != null && ret.Data != null && ret.Data.ret == "0")
                {
                    ret.Message = ret.Data.msg; // "门店不存在此商品";
                    ret.StatusNo = ((int)Common.Enum.GetModelEnum.PluMiss).ToString();
                }

                return Result(ret);
            }
            catch (Exception ex)
            {
                ResultException(ref ret, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(ret);
            }
        }

        /// <summary>
        /// Combinationreq
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemList(List<SsPrGetItemDetailRequest> req)
        {
            // Each request item becomes a CombinationReq5. Its count is converted to decimal and
            // its ItemSubNo is trimmed, so " 1001 " is sent as "1001".
            var tempReq = new List<CombinationReq5>();
            foreach (var item in req)
            {
                var itemReq = new CombinationReq5();
                itemReq.count = (decimal)item.count;
                itemReq.itemsubno = item.ItemSubNo.Trim();
                tempReq.Add(itemReq);
            }

            var PromotionReq = new ItemPriceReq2();
            PromotionReq.itemlist = tempReq;
            // The VIP number and branch come from the first item only. Later items' values are
            // ignored, and the list must hold at least one item for these lines to run.
            PromotionReq.vipno = req.FirstOrDefault().Vip_No;
            PromotionReq.branchno = req.FirstOrDefault().BranchNo;
            // Any exception from the promotion call is not caught here and reaches the caller.
            var ret=new SalePromotionRemote().GetNewPromotion(PromotionReq);
            return Result(ret);
        }
  
    }
}
