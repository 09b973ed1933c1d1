/*
 * Saves an uploaded delivery return receiving sheet and follows the same steps as the delivery
 * receiving save, but against the return tables. Under a lock chosen by the master's sheet number,
 * CheckReCall looks for an earlier outcome for the sheet. If one exists, that outcome is echoed
 * back with its sheet number and no data is written. Otherwise the return master and detail rows
 * are replaced and InsertDeliveryReturnReceiving builds the response. The data-layer objects come
 * from AbsDeliveryDI.Create, keyed by MELROVANCustId.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.insert
{
    /// <summary>
    /// 保存发货退单入库单
    /// </summary>
    public class MaPrInsertDeliveryReturnReceivingCore : AccessTokenBaseBLL
    {
        private static MaPrInsertDeliveryReturnReceivingCore instanse;
        public static MaPrInsertDeliveryReturnReceivingCore Instance
        {
            get
            {
                if (instanse == null)
                    instanse = new MaPrInsertDeliveryReturnReceivingCore();
                return instanse;
            }
        }

        #region 发货退单入库
        public ReturnModel<MaPrInsertDeliveryReturnReceivingResp> Upload(MaPrInsertDeliveryReturnReceivingReq req)
        {
            // Starts with an empty response object, which is what a caller receives if an
            // exception occurs before any data-layer result is assigned.
            ReturnModel<MaPrInsertDeliveryReturnReceivingResp> result = new ReturnModel<MaPrInsertDeliveryReturnReceivingResp>() { Data = new MaPrInsertDeliveryReturnReceivingResp() };

            // The lock covers both the recall check and the writes, so a second upload of the same
            // sheet waits and then sees the first one's recorded outcome.
            lock (LockHelper.GetLock(req.Master.SheetNo))
            {
                try
                {
                    //是否已经上传了
                    ReturnModel<string> checkUp = JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_delivery_return_receiving_master");
                    // Non-null means already handled. The reply carries the parsed status,
                    // checkUp.Data as SheetNo and checkUp.Message, with a zero passed to
                    // CommonResult6.
                    if (checkUp != null)
                    {
                        return result.CommonResult1(
                            (JalvaRen.Middleware.REST.Util.Enum.ReturnEnum)Enum.Parse(typeof(JalvaRen.Middleware.REST.Util.Enum.ReturnEnum), checkUp.StatusNo)
                            ).CommonResult2(new MaPrInsertDeliveryReturnReceivingResp()
                            {
                                SheetNo = checkUp.Data
                            })
                            .CommonResult3(checkUp.Message)
                            .CommonResult4("MaPrInsertDeliveryReturnReceivingCore", "Upload")
                            .CommonResult5(checkUp.Message).CommonResult6(0) as ReturnModel<MaPrInsertDeliveryReturnReceivingResp>;
                    }
                    else
                    {
                        //存盘
                        #region 保存数据
                        JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_delivery_return_receiving_master");
                        // The master row is deleted first, so a resubmitted return sheet replaces
                        // its stored master instead of duplicating it.
                        JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).InsertDeliveryReturnReceivingMaster(req.Master);
                        if (req.Detail != null && req.Detail.Count > 0)
                        {
                            // Every detail's old rows are deleted before any detail is inserted.
                            // For example, two details on the same sheet lead to two deletes, then
                            // two inserts, and both new rows survive.
                            foreach (var item in req.Detail)
                            {
                                JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_delivery_return_receiving_detail");
                            }
                            foreach (var item in req.Detail)
                            {
                                JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).InsertDeliveryReturnReceivingDetail(item);
                            }
                        }

                        result = JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).InsertDeliveryReturnReceiving(req.Master.SheetNo);
                        #endregion

                    }

                }
                catch (Exception ex)
                {
                    // The exception is recorded into result with this class and method name.
                    // Returning exits the lock block and releases the lock.
                    this.ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                    return result;
                }
            }
            return result;
        }
        #endregion
    }
}
