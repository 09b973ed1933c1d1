/*
 * Submits a product request sheet with its detail rows for the customer named in the request.
 * Upload locks on the master sheet number and returns early when CheckReCall reports a status.
 * Otherwise it calls Delete1 and inserts for the master and then the details, and returns
 * InsertRequest's result, with exceptions coming back inside the model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.RequestDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;

using System;
using System.Reflection;
using System.Threading;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.insert
{
    /// <summary>
    /// 商品申请提交
    /// </summary>
    public class MaPrInsertRequestCore : AccessTokenBaseBLL
    {
        private static MaPrInsertRequestCore instanse;
        /// <summary>
        /// Built on first read, then shared by later callers.
        /// </summary>
        public static MaPrInsertRequestCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertRequestCore();
                }
                return instanse;
            }
        }
        public ReturnModel<MaPrInsertRequestResp> Upload(MaPrInsertRequestReq req)
        {
            ReturnModel<MaPrInsertRequestResp> result = new ReturnModel<MaPrInsertRequestResp>
            {
                Data = new MaPrInsertRequestResp()
            };
            // Uploads of the same sheet number wait on each other, given that GetLock returns one
            // object per key. A null Master throws before locking.
            Monitor.Enter(LockHelper.GetLock(req.Master.SheetNo));
            try
            {
                //提交验证
                ReturnModel<string> checkRust = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_request_master");
                // When a status comes back, nothing is written, and the finally block still exits
                // the monitor.
                if (checkRust != null)
                {
                    // Enum.Parse needs StatusNo to match a ReturnEnum member, and a mismatch
                    // throws and lands in the catch.
                    return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), checkRust.StatusNo))
                        .CommonResult2(new MaPrInsertRequestResp() { SheetNo = checkRust.Data })
                        .CommonResult3(checkRust.Message)
                        .CommonResult4("MaPrInsertRequestCore", "Upload")
                        .CommonResult5(checkRust.Message)
                        .CommonResult6(0);
                }

                #region （预）删除数据
                AbsRequestDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_request_master");
                #endregion

                #region 头表数据
                AbsRequestDI.Create(req.MELROVANCustId).InsertRequestMaster(req.Master);

                #endregion

                #region 明细表数据
                // A null or empty Detail skips both loops, but InsertRequest still runs afterward.
                if (req.Detail != null && req.Detail.Count>0)
                {
                    foreach (MaTRequestDetailReq item in req.Detail)
                    {
                        AbsRequestDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_request_detail");
                    }

                    // Because the loops are separate, all detail Delete1 calls complete before any
                    // detail row is inserted.
                    foreach (MaTRequestDetailReq item in req.Detail)
                    {
                        AbsRequestDI.Create(req.MELROVANCustId).InsertRequestDetail(item);
                    }
                }
                #endregion

                // Overwrites the result prepared at the top.
                result = AbsRequestDI.Create(req.MELROVANCustId).InsertRequest(req.Master.SheetNo);
            }
            catch (Exception e)
            {
                // The exception is recorded into result by reference and returned below.
                this.ResultException(ref result, e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                // Must get back the object locked above, or Exit throws.
                Monitor.Exit(LockHelper.GetLock(req.Master.SheetNo));
            }

            return result;
        }
    }

}
