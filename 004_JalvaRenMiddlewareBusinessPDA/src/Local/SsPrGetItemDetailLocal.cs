/*
 * Serves item queries two ways. GetList forwards a single request to the inherited query.
 * GetItemList turns a batch of item requests into a SalePromotionRemote promotion call and
 * serializes the resulting ReturnModel with Result.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.Data.Promotion;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SsPrGetItemDetailLocal : SsPrGetItemDetailRemote
    {
        #region 功能设计
        /// <summary>
        /// 商品列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(SsPrGetItemDetailRequest req)
        {
            return base.GetList(req);
        }

        public Stream GetItemList(List<SsPrGetItemDetailRequest> req)
        {
            // One CombinationReq5 is built per request, in input order, so duplicate items stay as
            // separate lines.
            var list = new List<CombinationReq5>();
            foreach (var s in req)
            {
                var item = new CombinationReq5();
                // count is cast to decimal and ItemSubNo is trimmed. For example, count 2 with "
                // 6901 " becomes 2m with "6901". A null ItemSubNo throws here.
                item.count = (decimal)s.count;
                item.itemsubno = s.ItemSubNo.Trim();
                list.Add(item);
            }

            // The vip and branch numbers are read only from the first element, and later elements'
            // values are ignored. On an empty list FirstOrDefault returns null, so reading Vip_No
            // throws.
            ReturnModel<PromotionModel> rtn = new SalePromotionRemote().GetNewPromotion(new ItemPriceReq2
            {
                itemlist = list,
                vipno = req.FirstOrDefault().Vip_No,
                branchno = req.FirstOrDefault().BranchNo
            });

            return Result(rtn);
        }
        #endregion
    }
}
