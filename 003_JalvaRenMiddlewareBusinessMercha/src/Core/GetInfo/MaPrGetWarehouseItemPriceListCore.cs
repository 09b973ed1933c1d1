/*
 * Reads warehouse item prices through the item data layer chosen by MELROVANCustId and returns
 * that layer's typed list model as it is. Exceptions are caught and returned as the model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetWarehouseItemPriceListCore : AccessTokenBaseBLL
    {
        static MaPrGetWarehouseItemPriceListCore instanse;
        /// <summary>
        /// Lazily created and then shared by every call.
        /// </summary>
        public static MaPrGetWarehouseItemPriceListCore Instance { get { if (instanse == null) instanse = new MaPrGetWarehouseItemPriceListCore(); return MaPrGetWarehouseItemPriceListCore.instanse; } }
        /// <summary>
        /// 读取仓库商品价格列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetWarehouseItemPriceListResp>> GetList(MaPrGetWarehouseItemPriceListReq req)
        {
            // Preset with an empty list; only the catch path sees it, since a successful call
            // replaces r.
            ReturnModel<List<MaPrGetWarehouseItemPriceListResp>> r = new ReturnModel<List<MaPrGetWarehouseItemPriceListResp>>() { Data = new List<MaPrGetWarehouseItemPriceListResp>() };
            try
            {
                // Six filters go positionally as RowVersion, BranchNo, QueryCount, ItemNo,
                // ItemSubno, BranchNod. BranchNo and BranchNod are separate arguments, so swapping
                // them silently changes the query.
                return r = AbsItemDI.Create(req.MELROVANCustId).GetWarehouseItemPriceList(req.RowVersion, req.BranchNo, req.QueryCount, req.ItemNo, req.ItemSubno, req.BranchNod);
            }
            catch (Exception ex)
            {
                // ResultException receives r by ref together with the exception and the names of
                // this class and method.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
