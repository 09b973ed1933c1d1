/*
 * Store-area operations: insert, list and detail. Each picks a data-access implementation from the
 * request's MELROVANCustId through AbsBranchAreaDI.Create and returns a ReturnModel. List and
 * detail turn the first DataTable of the data-layer result into a plain JSON object graph. Any
 * exception, including one from Create, goes to DBHelper.ResultException, which fills the prepared
 * rm.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.BranchAreaDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.BranchArea
{
    public class BranchAreaBI : AccessTokenBaseBLL
    {
        #region 公共方法

        /// <summary>
        /// 门店区域新增
        /// </summary>
        public ReturnModel<BranchInfoAreaDTO> InsertBranchArea(BranchInfoAreaReq req)
        {
            // Data is preset so the error path returns a non-null Data object.
            var rm = new ReturnModel<BranchInfoAreaDTO>
            {
                Data = new BranchInfoAreaDTO()
            };
            try
            {
                return AbsBranchAreaDI.Create(req.MELROVANCustId).InsertBranchArea(req);
            }
            catch (Exception ex)
            {
                // GetType() gives the runtime type, so calls made through a subclass are recorded
                // under that subclass's name.
                DBHelper.Instance.ResultException(ref rm, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return rm;
            }
        }

        /// <summary>
        /// 门店区域列表
        /// </summary>
        public ReturnModel<object> GetBranchAreaList(BranchInfoAreaReq req)
        {
            var rm = new ReturnModel<object>
            {
                Data = new object()
            };
            try
            {
                // Serializing a DataTable yields an array of row objects; deserializing it without
                // a target type leaves a JSON object graph detached from the DataSet. A table with
                // two rows of AreaNo and AreaName becomes a two-element array of {AreaNo,
                // AreaName} objects. A result with no tables throws here and takes the catch path.
                object data = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsBranchAreaDI.Create(req.MELROVANCustId).GetBranchAreaList(req).Data.Tables[0]));
                // Class and method names are left empty on success, unlike AppDBStatusBI.
                return rm.SuccessResult1().SuccessResult2(data).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref rm, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return rm;
            }
        }

        /// <summary>
        /// 门店区域详情
        /// </summary>
        public ReturnModel<object> GetBranchAreaDetail(BranchInfoAreaReq req)
        {
            var rm = new ReturnModel<object>
            {
                Data = new object()
            };
            try
            {
                // Same conversion as the list method, applied to the detail query's first table.
                object data = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsBranchAreaDI.Create(req.MELROVANCustId).GetBranchAreaDetail(req).Data.Tables[0]));
                return rm.SuccessResult1().SuccessResult2(data).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref rm, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return rm;
            }
        }
        #endregion
    }
}
