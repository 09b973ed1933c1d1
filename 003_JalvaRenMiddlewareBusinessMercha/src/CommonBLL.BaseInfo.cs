/*
 * Business methods that read base data for one customer: item price lists, item units,
 * sub-numbers, clerks, operators, operator grants, payment types and regions, plus one item-unit
 * update. Each method picks a data-access object with a Create factory keyed by the request's
 * MELROVANCustId, makes its calls and wraps the outcome in a ReturnModel. Most methods return the
 * first table of the result, or one JObject built from it. The price list, operator grants and
 * payment list return the data layer's ReturnModel unchanged. Every method catches any exception,
 * logs it and turns it into a failure with code "-9" and the exception message.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.OperatorDI;
using JalvaRen.Middleware.Data.MerchantAssistant.PaymentDI;
using JalvaRen.Middleware.Data.MerchantAssistant.RegionDI;
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using Newtonsoft.Json.Linq;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    public partial class CommonBLL
    {
        /// <summary>
        /// 获取价格表
        /// </summary>
        public ReturnModel<List<MaPrGetWarehouseItemPriceListResp>> MaPrGetWarehouseItemPriceList(MaPrGetWarehouseItemPriceListReq req)
        {
            try
            {
                // The data layer's ReturnModel is returned as it is, with its own success or
                // failure state. The six filters are passed in this order to
                // GetWarehouseItemPriceList.
                return AbsItemDI.Create(req.MELROVANCustId).GetWarehouseItemPriceList(req.RowVersion, req.BranchNo, req.QueryCount, req.ItemNo, req.ItemSubno,req.BranchNod);
            }
            catch (Exception ex)
            {
                // The model is built only here because the success path returns the data layer's
                // object directly.
                var returnModel = new ReturnModel<List<MaPrGetWarehouseItemPriceListResp>>();
                // The log entry is tagged "DWT:" plus this method's name, found at run time
                // through reflection, so each catch block can share the same text.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // The code is the string "-9" and the data is null. A caller can tell this local
                // error apart from failures the data layer reports itself.
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }
        /// <summary>
        /// 获取商品单位
        /// </summary>
        public ReturnModel<DataTable> MaPrGetItemUnitList(MaPrGetItemUnitListReq req)
        {
            var returnModel = new ReturnModel<DataTable>();
            try
            {
                // Queried by row version and branch, so the caller decides what range of unit rows
                // it gets.
                var result = AbsItemDI.Create(req.MELROVANCustId).GetItemUnitList(req.RowVersion, req.BranchNo);
                // A null result or null Data gives a success with a null payload, not a failure. A
                // caller must check the payload as well as the status.
                return returnModel.Success(result?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 获取商品单位-------离线
        /// </summary>
        public ReturnModel<DataTable> MaPrGetItemUnitListRe(MaPrGetItemUnitListReq req)
        {
            var returnModel = new ReturnModel<DataTable>();
            try
            {
                // This offline variant passes the whole request object instead of chosen fields,
                // so the data layer decides which properties to use.
                var result = AbsItemDI.Create(req.MELROVANCustId).GetItemUnitListRe(req);
                return returnModel.Success(result?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 获取商品单位
        /// </summary>
        public ReturnModel<DataTable> MaPrGetItemUnitList2(GetItemUnitList2Req req)
        {
            var returnModel = new ReturnModel<DataTable>();
            try
            {
                // Keyed only by item number, with no branch or row version, unlike
                // MaPrGetItemUnitList.
                var result = AbsItemDI.Create(req.MELROVANCustId).GetItemUnitList2(req.ItemNo);
                return returnModel.Success(result?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 获取子货号
        /// </summary>
        public ReturnModel<DataTable> GetItemSubnoList(GetItemSubnoListReq req)
        {
            var returnModel = new ReturnModel<DataTable>();
            try
            {
                // Sub-numbers are fetched for one item number. GetItemInfo2 reuses the same query.
                var result = AbsItemDI.Create(req.MELROVANCustId).GetItemSubnoList(req.ItemNo);
                return returnModel.Success(result?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 获取营业员档案列表
        /// </summary>
        public ReturnModel<DataTable> GetClerList(GetClerListReq req)
        {
            var returnModel = new ReturnModel<DataTable>();
            try
            {
                // ShowAll is forwarded unchanged, so the data layer decides how it widens the
                // clerk list.
                var result = AbsItemDI.Create(req.MELROVANCustId).GetClerList(req.BranchNo,req.ShowAll);
                return returnModel.Success(result?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 修改商品的包装数量单位
        /// </summary>
        public ReturnModel<JObject> UpdateItemUnit(UpdateItemUnitReq req)
        {
            var returnModel = new ReturnModel<JObject>();
            try
            {
                // The request is a write. The data layer's reply is still read as a table.
                var result = AbsItemDI.Create(req.MELROVANCustId).UpdateItemUnit(req);
                // The first table is reduced to one JObject by FirstOrDefaultToJObject. The
                // null-conditional chain keeps a null result or null Data from reaching that call
                // and gives a null payload instead.
                return returnModel.Success(result?.Data?.Tables[0]?.FirstOrDefaultToJObject());
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }
        /// <summary>
        /// 检查子货号信息
        /// </summary>
        public ReturnModel<DataTable> CheckItemSubno(CheckItemSubnoReq req)
        {
            var returnModel = new ReturnModel<DataTable>();
            try
            {
                // The whole request is passed, so every check rule lives in the data layer.
                var result = AbsItemDI.Create(req.MELROVANCustId).CheckItemSubno(req);
                return returnModel.Success(result?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 得到商品资料、商品单位信息、商品子货号信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<GetItemInfo2Resp> GetItemInfo2(GetItemInfo2Req req)
        {
            var returnModel = new ReturnModel<GetItemInfo2Resp>();
            try
            {
                // The three queries each get their own factory instance and run one after another.
                // If any one throws, the parts already fetched are dropped and the caller gets the
                // "-9" failure.
                var ItemUnitList = AbsItemDI.Create(req.MELROVANCustId).GetItemUnitList2(req.ItemNo);
                var ItemSubnoList = AbsItemDI.Create(req.MELROVANCustId).GetItemSubnoList(req.ItemNo);
                // Only the item-info query also takes BranchNo. Units and sub-numbers depend only
                // on the item number.
                var ItemInfo = AbsItemDI.Create(req.MELROVANCustId).GetItemInfo2(req.ItemNo, req.BranchNo);

                // Each part is null-guarded on its own. A part whose result or Data is null is
                // left as a null property while the other parts are still filled.
                var resqonse = new GetItemInfo2Resp
                {
                    ItemUnitList = ItemUnitList?.Data?.Tables[0],
                    ItemSubnoList = ItemSubnoList?.Data?.Tables[0],
                    ItemInfo = ItemInfo?.Data?.Tables[0]?.FirstOrDefaultToJObject()
                };

                return returnModel.Success(resqonse);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }


        #region BaseInfo

        /// <summary>
        /// 获取营业员列表
        /// </summary>
        public ReturnModel<DataTable> MaPrGetOperatorList(MaPrGetOperatorListReq req)
        {
            var returnModel = new ReturnModel<DataTable>();
            try
            {
                // RowVersion doubles as a mode flag here. Only the exact value "isAddVip",
                // together with IsCyraVia() returning true, sends the request to the external
                // clerk service. Any other value goes to the database query below.
                if (req.RowVersion == "isAddVip" && HttpRequestZT.IsCyraVia() )
                {
                    // Only the branch number is sent. The store clerks come back as objects with
                    // id and name.
                    var response = HttpRequestZT.CreateInstance().CyraViaGetStoreClerk(req.BranchNo);
                    if (response.Success)
                    {
                        // The table is built by hand with three columns, OperGrant, OperId and
                        // OperName, filled from the service's clerks.
                        var dt = new DataTable();
                        dt.Columns.Add("OperGrant");
                        dt.Columns.Add("OperId");
                        dt.Columns.Add("OperName");
                        // An empty clerk list still gives a success, with an empty table that has
                        // the three columns. A null Data list would throw in foreach and end in
                        // the "-9" failure.
                        foreach (var item in response.Data)
                        {
                            DataRow dr = dt.NewRow();
                            // Every clerk from the external service gets the same fixed grant
                            // string, because the service's reply carries no grant data.
                            dr["OperGrant"] = (object)"11111111";
                            dr["OperId"] = (object)item.id;
                            dr["OperName"] = (object)item.name;
                            dt.Rows.Add(dr);
                        }
                        return returnModel.Success(dt);
                    }
                    else
                    {
                        // On failure the service's own StatusNo and Message are passed through,
                        // not "-9".
                        return returnModel.Fail(response.StatusNo, response.Message, null); ;
                    }
                }

                // RowVersion is forwarded here as well, so the data layer still sees any mode
                // value other than "isAddVip".
                var result = AbsOperatorDI.Create(req.MELROVANCustId).GetOperatorList(req.BranchNo,req.RowVersion);
                return returnModel.Success(result?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// 得到营业员信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrGetOperatorListResp> GetOperatorById(GetOperatorByIdReq req)
        {
            var returnModel = new ReturnModel<MaPrGetOperatorListResp>();
            try
            {
                // GetOperatorList2 returns a typed list, and the filter on OperId runs in memory
                // after the whole branch list is loaded.
                var result = AbsOperatorDI.Create(req.MELROVANCustId).GetOperatorList2(req.BranchNo,req.RowVersion);
                // If no operator matches, the method returns success with a null payload, not a
                // failure.
                return returnModel.Success(result?.Data?.Where(r => r.OperId == req.OperId)?.FirstOrDefault());
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 获取营业员权限列表
        /// </summary>
        public ReturnModel<List<MaPrGetOperGrantResp>> MaPrGetOperGrant(MaPrGetOperGrantReq req)
        {
            var returnModel = new ReturnModel<List<MaPrGetOperGrantResp>>();
            try
            {
                // Grants are queried by branch and AppVersion, and the data layer's ReturnModel is
                // returned unchanged. The model built above is used only in the catch block.
                return AbsOperatorDI.Create(req.MELROVANCustId).GetOperGrant(req.BranchNo,req.AppVersion);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 获取支付列表
        /// </summary>
        public ReturnModel<List<MaPrGetPaymentListResp>> MaPrGetPaymentList(MaPrGetPaymentListReq req)
        {
            try
            {
                // The whole request goes to the data layer, and its ReturnModel, with its own
                // status, is returned unchanged.
                return AbsGetPaymentListDI.Create(req.MELROVANCustId).GetPaymentList(req);
            }
            catch (Exception ex)
            {
                var returnModel = new ReturnModel<List<MaPrGetPaymentListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 获取支付类型列表--挂单退货
        /// </summary>
        public ReturnModel<DataTable> GetPaymentListsPay(GetPaymentListsPayReq req)
        {
            var returnModel = new ReturnModel<DataTable>();
            try
            {
                // This payment query is for pending-order returns. Unlike MaPrGetPaymentList, its
                // result is cut down to the first table.
                var result = AbsGetPaymentListDI.Create(req.MELROVANCustId).GetPaymentListsPay(req);
                return returnModel.Success(result?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }
        #endregion

        #region 
        /// <summary>
        /// 零售管理-区域列表
        /// </summary>
        public ReturnModel<DataTable> MaPrGetRegionList(MaPrGetRegionListReq req)
        {
            var returnModel = new ReturnModel<DataTable>();
            try
            {
                // Regions are read by passing the whole request. The first table is returned, with
                // the same null handling as the other table readers.
                var result = AbsRegionDI.Create(req.MELROVANCustId).GetRegionList(req);
                return returnModel.Success(result?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return returnModel.Fail((-9).ToString(), ex.Message, null);
            }
        }

        #endregion
    }
}
