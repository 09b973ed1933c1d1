/*
 * Lists a tenant's transfer-out sheets filtered by date range, operator, two branch identifiers
 * and sheet type, then turns the first table of the DataSet into an untyped JSON tree for a
 * success envelope. One instance, created on the first read of Instance, serves all callers. Any
 * exception goes with the envelope to DBHelper's ResultException, and that envelope is returned.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.TransferDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 调货出库列表
    /// </summary>
    public class MaPrGetTransferoutListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Stays null until Instance is first read; then it holds the shared object.
        /// </summary>
        private static MaPrGetTransferoutListCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetTransferoutListCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetTransferoutListCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 调货出库列表 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetTransferoutListReq req)
        {
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new List<Object>()
            };
            try
            {
                #region Json序列化与反序列化
                // Arguments are matched by position to GetTransferoutList. Json.NET writes the
                // table as one object per row keyed by column name, so columns a and b with row
                // (1, "x") give [{"a":1,"b":"x"}]. Having no table 0 throws into the catch.
                var json = JsonConvert.SerializeObject(AbsTransferDI.Create(req.MELROVANCustId).GetTransferoutList(req.BeginDate, req.EndDate, req.OperId, req.BranchId, req.BranchIdDb, req.SheetType).Data.Tables[0]);
                //设置返回值类型
                var jsonResult = JsonConvert.DeserializeObject(json);
                #endregion
                return result.SuccessResult1().SuccessResult2(jsonResult).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
