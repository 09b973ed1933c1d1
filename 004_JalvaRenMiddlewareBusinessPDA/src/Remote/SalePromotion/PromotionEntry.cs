/*
 * Turns one product request into a SingleProductResp along one of four paths: general, general
 * combination, the 18PCN fresh variant, and grouped fresh lines. Each method copies branch,
 * sub-number, VIP number and a quantity into a BasePromotionReqItem, builds merchandise from it
 * with AbsMerchandise.Create, and hands that merchandise to a group helper. The general,
 * combination and fresh paths first build PromotionBuyMap rows with a matching buy-map helper and
 * give them to the group helper. The 18PCN path passes the raw request instead. Apart from the
 * shared instance, no state is kept.
 */
using System;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.GroupGood;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.CalcPromotionBuyMap;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion
{
    public class PromotionEntry
    {
        #region 属性
        /// <summary>
        /// Shared instance, created on the first read of Instance and reused after that.
        /// </summary>
        private static PromotionEntry instanse;

        public static PromotionEntry Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new PromotionEntry();
                }
                return instanse;
            }
        }
        #endregion

        #region 单种商品返回
        /// <summary>
        /// Buy maps are built from the request before the merchandise is created, and the group
        /// helper receives both, with the merchandise cast to MerchandiseBase.
        /// </summary>
        public SingleProductResp GetSingleGeneralProductResp(CombinationReq item)
        {
            try
            {
                #region 初始化
                List<PromotionBuyMap> buyMapList = GeneralPromotionBuyMapHelper.Create().GetBuyMapList(item);

                BasePromotionReqItem baseReqItem = BasePromotionReqItem.Create("");
                baseReqItem.BranchNo = item.branchno;
                baseReqItem.Count = item.count;
                baseReqItem.ItemSubNo = item.itemsubno;
                baseReqItem.VipNo = item.vipno;
                AbsMerchandise mer = AbsMerchandise.Create(baseReqItem);
                #endregion
                #region  分组
                return GeneralGruopHelper.Create(buyMapList).GetGruopedSingleProductResp(mer as MerchandiseBase);
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same flow as GetSingleGeneralProductResp, except that buy maps come from the combination
        /// helper and the quantity is remaincount rather than count.
        /// </summary>
        public SingleProductResp GetSingleGeneralCombProductResp(CombinationReq4 item)
        {
            try
            {
                #region 初始化
                List<PromotionBuyMap> buyMapList = GeneralCombPromotionBuyMapHelper.Create().GetBuyMapList(item);

                BasePromotionReqItem baseReqItem = BasePromotionReqItem.Create("");
                baseReqItem.BranchNo = item.branchno;
                baseReqItem.Count = item.remaincount;
                baseReqItem.ItemSubNo = item.itemsubno;
                baseReqItem.VipNo = item.vipno;
                AbsMerchandise mer = AbsMerchandise.Create(baseReqItem);
                #endregion
                #region  分组
                return GeneralGruopHelper.Create(buyMapList).GetGruopedSingleProductResp(mer as MerchandiseBase);
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// No buy-map list is built here; the 18PCN group helper gets the merchandise and the
        /// original request.
        /// </summary>
        public SingleProductResp GetSingleFresh18PCNProductResp(CombinationReq item)
        {
            #region 初始化
            BasePromotionReqItem baseReq = BasePromotionReqItem.Create("");
            baseReq.BranchNo = item.branchno;
            baseReq.Count = item.count;
            baseReq.ItemSubNo = item.itemsubno;
            baseReq.VipNo = item.vipno;
            MerchandiseBase mer = AbsMerchandise.Create(baseReq) as MerchandiseBase;
            #endregion

            #region  分组
            return Fresh18PCNGroupNHelper.Create().GetGruopedSingleProductResp(mer, item);
            #endregion
        }
        #endregion

        #region  
        /// <summary>
        /// The value holds every fresh request line for one product. The merchandise takes branch,
        /// sub-number and VIP number from the first line and the summed quantity; for example,
        /// realcount 1.5 and 2 give Count 3.5.
        /// </summary>
        public SingleProductResp GetSingleFreshProductResp(KeyValuePair<string, List<CombinationFreshReq>> item)
        {
            try
            {
                #region 初始化
                BasePromotionReqItem baseReqItem = BasePromotionReqItem.Create("");
                // An empty Value list makes FirstOrDefault return null, so this access throws and
                // goes through the catch below.
                baseReqItem.BranchNo = item.Value.FirstOrDefault().branchno;
                baseReqItem.Count = item.Value.Sum(r => r.realcount);
                baseReqItem.ItemSubNo = item.Value.FirstOrDefault().itemsubno;
                baseReqItem.VipNo = item.Value.FirstOrDefault().vipno;
                MerchandiseInfo.Fresh.FreshMerchandise mer = AbsMerchandise.Create(baseReqItem) as MerchandiseInfo.Fresh.FreshMerchandise;
                #endregion
                #region  分组
                FreshPromotionBuyMapHelper freshPromotionBuyMapHelper = FreshPromotionBuyMapHelper.Create();

                // Buy maps are built from all the fresh lines, and the group helper also receives
                // the full line list along with the merchandise.
                List<PromotionBuyMap> buyMapList = freshPromotionBuyMapHelper.GetBuyMapList(item.Value);

                SingleProductResp singleProduct = FreshGroupHelper.Create(buyMapList).GetGruopedSingleProductResp(mer, item.Value);
                #endregion

                return singleProduct;
            }
            catch (Exception ex)
            {

                // A failure is written to the PDA log with the exception message and then rethrown
                // to the caller.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SalepromotionMain GetSingleFreshProductResp:", "GetSingleMiniPrice,  result:" + ex.Message);

                throw ex;
            }
        }

        #endregion 
    }
}
