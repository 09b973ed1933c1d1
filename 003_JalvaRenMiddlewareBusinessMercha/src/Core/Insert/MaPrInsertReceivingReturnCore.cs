/*
 * Saves a return sheet with its detail rows for the customer given in the request. Under a lock
 * keyed by the master sheet number, Upload stops early if CheckReCall returns a status. Otherwise
 * it runs Delete1 and then inserts for the master and for the details, and returns what
 * InsertReceivingReturn yields.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;

using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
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
    /// 退货单保存接口核心
    /// </summary>
    public class MaPrInsertReceivingReturnCore : AccessTokenBaseBLL
    {
        private static MaPrInsertReceivingReturnCore instanse;
        /// <summary>
        /// Created on first read, then shared by all callers.
        /// </summary>
        public static MaPrInsertReceivingReturnCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertReceivingReturnCore();
                }
                return instanse;
            }
        }
        public ReturnModel<MaPrInsertReceivingReturnResp> Upload(MaPrInsertReceivingReturnReq req)
        {
            ReturnModel<MaPrInsertReceivingReturnResp> result = new ReturnModel<MaPrInsertReceivingReturnResp>
            {
                Data = new MaPrInsertReceivingReturnResp()
            };
            // Serializes uploads of one sheet number, provided GetLock returns the same object for
            // equal keys. A null Master throws here, before any lock is taken.
            Monitor.Enter(LockHelper.GetLock(req.Master.SheetNo));
            try
            {
                //提交验证
                ReturnModel<string> checkRust = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_receiving_return_master");
                // A non-null answer ends the upload with no writes, and the finally block still
                // releases the lock.
                if (checkRust != null)
                {
                    // StatusNo must name a ReturnEnum member, or Enum.Parse throws and the catch
                    // below handles it.
                    return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), checkRust.StatusNo))
                        .CommonResult2(new MaPrInsertReceivingReturnResp() { SheetNo = checkRust.Data })
                        .CommonResult3(checkRust.Message)
                        .CommonResult4("MaPrInsertReceivingReturnCore", "Upload")
                        .CommonResult5(checkRust.Message)
                        .CommonResult6(0);
                }

                #region （预）删除数据
                AbsReceivingDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_receiving_return_master");
                #endregion

                #region 头表数据
                AbsReceivingDI.Create(req.MELROVANCustId).InsertReceivingReturnMaster(req.Master);
                #endregion

                #region 明细表数据
                // With no details, only the master row is written before InsertReceivingReturn
                // runs.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    foreach (MaPrInsertReceivingReturnDetailReq item in req.Detail)
                    {
                        AbsReceivingDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_receiving_return_detail");
                    }

                    // A separate loop makes every detail Delete1 finish before the first detail
                    // insert.
                    foreach (MaPrInsertReceivingReturnDetailReq item in req.Detail)
                    {
                        AbsReceivingDI.Create(req.MELROVANCustId).InsertReceivingReturnDetail(item);
                    }
                }

                #endregion

                // Replaces the preset result, including its empty Data object.
                result = AbsReceivingDI.Create(req.MELROVANCustId).InsertReceivingReturn(req.Master.SheetNo);
            }
            catch (Exception e)
            {
                // ResultException writes the failure into result by reference, and that result is
                // then returned.
                this.ResultException(ref result, e, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                // Looks the lock up again, so it must be the same object entered above or Exit
                // throws.
                Monitor.Exit(LockHelper.GetLock(req.Master.SheetNo));
            }
            return result;
        }
    }
}
