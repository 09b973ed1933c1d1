/*
 * Handles purchase and purchase-return approval, plus two read queries for purchase plans, all
 * through the purchase-order data-access object created for the request's customer id. Approval
 * returns the data layer's ReturnModel as it is. The two query methods take the first DataTable of
 * the returned data set and round-trip it through Json.NET into an untyped JSON object. They wrap
 * that object in a success model through the SuccessResult chain. On failure they keep an empty
 * list as Data and let DBHelper record the error with a fixed message.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.PriceadjustmentDI;
using JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    ///<summary>
    ///采购/采购退货单审核
    ///</summary>
    public class MaPrApprovePurchaseOrderCore : AccessTokenBaseBLL
    {
        private static MaPrApprovePurchaseOrderCore instanse;
        /// <summary>
        /// The first read creates the single instance, and later reads return that same object.
        /// </summary>
        public static MaPrApprovePurchaseOrderCore Instance
        {
            get { if (instanse == null) instanse = new MaPrApprovePurchaseOrderCore(); return instanse; }
        }

        ///<summary>
        ///采购/采购退货单审核
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<string> Upload(MaPrApprovePurchaseOrderReq req)
        {
            // Used only if ApprovePurchaseOrder throws, since a successful call returns its own
            // model.
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };
            try
            {
                return AbsPurchaseOrderDI.Create(req.MELROVANCustId).ApprovePurchaseOrder(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }

        #region WebAPI2.0
        ///<summary>
        ///获取采购计划单列表
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<object> GetPurchaseOrderPlanList(GetPurchaseOrderPlanListReq req)
        {
            // The empty list stays as Data whenever the query fails, so callers get an empty
            // collection and not null.
            ReturnModel<object> result = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // Serializing a DataTable with Json.NET yields an array of row objects keyed by
                // column name. Deserializing it without a target type turns it back into a JSON
                // array that can be returned as an object. If the data set has no tables, or Data
                // is null, this line throws and execution falls to the catch.
                var resultData = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsPurchaseOrderDI.Create(req.MELROVANCustId).GetPurchaseOrderPlanList(req).Data.Tables[0]));
                return result.SuccessResult1().SuccessResult2(resultData).SuccessResult3("成功").SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);
            }
            catch (Exception ex)
            {
                // Unlike Upload, failures here go through DBHelper with a descriptive message, and
                // control then reaches the final return.
                DBHelper.Instance.ResultException(ref result, "获取采购计划单列表失败", ex,
                                 this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);

            }

            // This is reached only after the catch, because the success path returns from inside
            // the try.
            return result;
        }

        ///<summary>
        ///采购计划单详情
        ///</summary>
        ///<param name='req'>参数</param>
        public ReturnModel<object> GetPurchaseOrderPlanInfo(GetPurchaseOrderPlanInfoReq req)
        {
            ReturnModel<object> result = new ReturnModel<object> { Data = new List<object>() };

            try
            {
                // This uses the same DataTable-to-JSON round trip as the list query, applied to
                // the plan detail data set's first table.
                var resultData = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsPurchaseOrderDI.Create(req.MELROVANCustId).GetPurchaseOrderPlanInfo(req).Data.Tables[0]));
                return result.SuccessResult1().SuccessResult2(resultData).SuccessResult3("成功").SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);
            }
            catch (Exception ex)
            {
                // On failure Data remains the empty list set above.
                DBHelper.Instance.ResultException(ref result, "采购计划单详情失败", ex,
                                 this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);

            }

            return result;
        }
        #endregion

    }
}
