/*
 * Returns an item barcode list from the item data layer of the request's customer account,
 * filtered by the request's RowVersion. A lazily created shared instance is the entry point, and
 * failures come back as an error model.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetItemBarcodeListCore : AccessTokenBaseBLL
    {
        #region 单例
        static MaPrGetItemBarcodeListCore instanse;
        public static MaPrGetItemBarcodeListCore Instance
        {
            get { if (instanse == null) instanse = new MaPrGetItemBarcodeListCore(); return instanse; }
        }
        #endregion
        public ReturnModel<List<MaPrGetItemBarcodeListResp>> GetList(MaPrGetItemBarcodeListReq req) 
        {
            ReturnModel<List<MaPrGetItemBarcodeListResp>> restResult = new ReturnModel<List<MaPrGetItemBarcodeListResp>>()
            {
                Data = new List<MaPrGetItemBarcodeListResp>()
            };
            try
            {
                // Only req.RowVersion is forwarded, and the data layer's model is returned
                // unchanged, so the empty-list default above is used only when this line throws.
                return AbsItemDI.Create(req.MELROVANCustId).GetItemBarcodeList(req.RowVersion);
                
            }
            catch (Exception ex)
            {
                // The handler gets the default model by ref, with the class and method names, so
                // it can fill that model in with the failure.
                DBHelper.Instance.ResultException(ref restResult, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return restResult;
            }
        }
    }
}
