/*
 * Exposes ItemInfoBI operations through a lazily created shared instance tagged with LogSource
 * "Remote". Each public method calls the base item-info method with the same request and returns
 * its result without change.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ItemInfo
{
    public class ItemInfoRemoteBI : ItemInfoBI
    {
        /// <summary>
        /// Virtual so that a subclass can report a different source.
        /// </summary>
        public virtual string LogSource { get; set; } = "Remote";

        private static ItemInfoRemoteBI instanse;

        /// <summary>
        /// The first read creates the instance, and later reads return that same object.
        /// </summary>
        public static ItemInfoRemoteBI Instance
        {
            get
            {

                if (instanse == null)
                {

                    instanse = new ItemInfoRemoteBI();

                }

                return instanse;


            }

        }

        /// <summary>
        /// Each method here forwards to the base class with the same request and returns its result
        /// untouched.
        /// </summary>
        public ReturnModel<object> UpdateItemClsInfo(UpdateItemClsInfoReq req)
        {
            return base.UpdateItemClsInfo(req);
        }

        public ReturnModel<string> GetBarcodeInfo(GetBarcodeInfoReq req)
        {
            return base.GetBarcodeInfo(req);
        }

        public ReturnModel<object> GetItemStatusList(GetItemStatusReq req)
        {
            return base.GetItemStatusList(req);
        }

        public ReturnModel<object> GetItemBrandList(GetItemBrandReq req)
        {
            return base.GetItemBrandList(req);
        }
    
        public ReturnModel<object> GetItemClsList2(GetItemClsList2Req req)
        {
            return base.GetItemClsList2(req);
        }

        public ReturnModel<object> InsertOrUpdateItemInfo(InsertOrUpdateItemInfoReq req)
        {
            return base.InsertOrUpdateItemInfo(req);
        }

        public ReturnModel<object> GetItemList2(GetItemList2Req req)
        {
            return base.GetItemList2(req);
        }

        public ReturnModel<object> GetItemStockInfo(GetItemStockInfoReq req)
        {
            return base.GetItemStockInfo(req);
        }


    }
}
