/*
 * Puts an access-token check in front of the item operations inherited from ItemInfoRemoteBI. Each
 * method validates req.AccessToken with ValidateAccessToken and calls the base method only when
 * the status is -100 or -15. For any other status it writes three lines to the Pda log and returns
 * the validation result. The methods hide the base ones with new rather than override them, so the
 * check runs only when the call is made through an ItemInfoLocalBI reference; through a base-typed
 * reference the base method runs directly.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ItemInfo
{
    public class ItemInfoLocalBI: ItemInfoRemoteBI
    {
        #region 属性

        /// <summary>
        /// Replaces the base LogSource value with "Local" for this type; the setter stays public,
        /// so the value can still be changed at run time.
        /// </summary>
        public override string LogSource { get; set; } = "Local";

        #endregion
        #region 属性
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static ItemInfoLocalBI instanse;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static ItemInfoLocalBI Instance { get { if (instanse == null) instanse = new ItemInfoLocalBI(); return instanse; } }
        #endregion


        /// <summary>
        /// 更改分类信息
        /// </summary>
        public new ReturnModel<object> UpdateItemClsInfo(UpdateItemClsInfoReq req)
        {
            // The token check is the first step; no other field of the request is looked at before
            // it.
            var RespObject = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            // StatusNo is compared as text against "-100" and "-15". For example, "-15" continues
            // to the base call, while "-1" or a null StatusNo is logged and returned.
            if (RespObject.StatusNo != (-100).ToString() && RespObject.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateItemClsInfo:", "-----------------------------------------------------------");
                // The whole validation response is serialized into the log entry between two
                // separator lines.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateItemClsInfo:", "UpdateItemClsInfo  Local ,response:" + JsonConvert.SerializeObject(RespObject));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UpdateItemClsInfo:", "-----------------------------------------------------------");
                // The validation result itself becomes the response, so the caller sees its status
                // and message instead of item data.
                return RespObject;
            }

            // The explicit base call runs the inherited implementation with the same request, not
            // this hiding method again.
            return base.UpdateItemClsInfo(req);
        }

        /// <summary>
        /// 获取商品
        /// </summary>
        public new ReturnModel<string> GetBarcodeInfo(GetBarcodeInfoReq req)
        {
            // Same token rule: only -100 or -15 continue, any other status is returned with its message.
            var RespObject = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (RespObject.StatusNo != (-100).ToString() && RespObject.StatusNo != (-15).ToString())
            {
                // The validation result is returned as ReturnModel<object> elsewhere, so here a
                // new ReturnModel<string> carries over only its status and message, and nothing is
                // logged.
                return new ReturnModel<string>().Fail(RespObject.StatusNo, RespObject.Message);
            }

            return base.GetBarcodeInfo(req);
        }

        /// <summary>
        /// 获取商品状态列表
        /// </summary>
        public new ReturnModel<object> GetItemStatusList(GetItemStatusReq req)
        {
            var RespObject = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (RespObject.StatusNo != (-100).ToString() && RespObject.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStatusList:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStatusList:", "GetItemStatusList  Local ,response:" + JsonConvert.SerializeObject(RespObject));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStatusList:", "-----------------------------------------------------------");
                // Only a status other than -100 or -15 reaches this return, and the base status
                // query is skipped.
                return RespObject;
            }

            return base.GetItemStatusList(req);
        }

        /// <summary>
        /// 获取品牌列表
        /// </summary>
        public new ReturnModel<object> GetItemBrandList(GetItemBrandReq req)
        {
            var RespObject = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (RespObject.StatusNo != (-100).ToString() && RespObject.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemBrandList:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemBrandList:", "GetItemBrandList  Local ,response:" + JsonConvert.SerializeObject(RespObject));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemBrandList:", "-----------------------------------------------------------");
                // A rejected token returns here, before any brand data is read through the base
                // method.
                return RespObject;
            }

            return base.GetItemBrandList(req);
        }

        /// <summary>
        /// 商品分类权限验证
        /// </summary>
        public new ReturnModel<object> GetItemClsList2(GetItemClsList2Req req)
        {
            var RespObject = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (RespObject.StatusNo != (-100).ToString() && RespObject.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemClsList2:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemClsList2:", "GetItemClsList  Local ,response:" + JsonConvert.SerializeObject(RespObject));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemClsList2:", "-----------------------------------------------------------");
                // The validation result is returned as-is, with the same three log lines as the
                // other methods.
                return RespObject;
            }

            return base.GetItemClsList2(req);
        }

        /// <summary>
        /// 新增/修改 商品信息
        /// </summary>
        public new ReturnModel<object> InsertOrUpdateItemInfo(InsertOrUpdateItemInfoReq req)
        {
            var RespObject = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (RespObject.StatusNo != (-100).ToString() && RespObject.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertOrUpdateItemInfo:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertOrUpdateItemInfo:", "InsertOrUpdateItemInfo  Local ,response:" + JsonConvert.SerializeObject(RespObject));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertOrUpdateItemInfo:", "-----------------------------------------------------------");
                // A rejected token returns here, so the base insert-or-update method is never
                // reached.
                return RespObject;
            }

            // The request, including every item field, reaches the base method unchanged once the
            // token passes.
            return base.InsertOrUpdateItemInfo(req);
        }

        /// <summary>
        /// 获取商品列表（图文版返回,返回ItemSpec、ShopSpec、ItemId）
        /// </summary>
        public new ReturnModel<object> GetItemList2(GetItemList2Req req)
        {
            var RespObject = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (RespObject.StatusNo != (-100).ToString() && RespObject.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemList2:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemList2:", "GetItemList2  Local ,response:" + JsonConvert.SerializeObject(RespObject));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemList2:", "-----------------------------------------------------------");
                return RespObject;
            }

            // Paging and search fields in req reach the base method unchanged.
            return base.GetItemList2(req);
        }

        /// <summary>
        /// 商品的库存信息
        /// </summary>
        public new ReturnModel<object> GetItemStockInfo(GetItemStockInfoReq req)
        {
            var RespObject = ValidateAccessToken(new AuthorityVerificationReq { AccessToken = req.AccessToken });

            if (RespObject.StatusNo != (-100).ToString() && RespObject.StatusNo != (-15).ToString())
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockInfo:", "-----------------------------------------------------------");
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockInfo:", "GetItemStockInfo  Local ,response:" + JsonConvert.SerializeObject(RespObject));
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockInfo:", "-----------------------------------------------------------");
                // A rejected token returns here before the base stock query runs.
                return RespObject;
            }

            return base.GetItemStockInfo(req);
        }

    }
}
