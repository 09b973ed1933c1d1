/*
 * Saves an uploaded fast stocktaking sheet through the stock data layer selected by
 * MELROVANCustId. Under a lock derived from the master sheet number, an earlier upload of the
 * sheet, reported by CheckReCall, is answered with its stored status and sheet number. Otherwise
 * the master and detail rows are both deleted by the master's sheet number, and the new master is
 * inserted. Any details are then inserted in one call, and InsertFastStocktaking produces the
 * final response.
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
    /// 保存快速盘点
    /// </summary>
    public class MaPrInsertFastStocktakingCore : AccessTokenBaseBLL
    {
        private static MaPrInsertFastStocktakingCore instanse;
        public static MaPrInsertFastStocktakingCore Instance
        {
            get
            {
                if (instanse == null)
                    instanse = new MaPrInsertFastStocktakingCore();
                return instanse;
            }
        }

        #region 保存快速盘点
        public ReturnModel<MaPrInsertFastStocktakingResp> Upload(MaPrInsertFastStocktakingReq req)
        {
            ReturnModel<MaPrInsertFastStocktakingResp> result = new ReturnModel<MaPrInsertFastStocktakingResp>() { Data = new MaPrInsertFastStocktakingResp() };
            // Serialises uploads that share the same lock object for their sheet number, so a
            // duplicate upload cannot pass the recall check while the first is still writing.
            lock (LockHelper.GetLock(req.Master.SheetNo))
            {
                try
                {
                    //是否已经上传了
                    ReturnModel<string> checkUp = JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_fast_stocktaking_master");
                    // When the sheet was already handled, its StatusNo must name or number a
                    // ReturnEnum member. Otherwise Enum.Parse throws and the catch builds the
                    // reply.
                    if (checkUp != null)
                    {
                        return result.CommonResult1(
                            (JalvaRen.Middleware.REST.Util.Enum.ReturnEnum)Enum.Parse(typeof(JalvaRen.Middleware.REST.Util.Enum.ReturnEnum), checkUp.StatusNo)
                            ).CommonResult2(new MaPrInsertFastStocktakingResp()
                            {
                                SheetNo = checkUp.Data
                            }).CommonResult3(checkUp.Message)
                            .CommonResult4("MaPrInsertFastStocktakingCore", "Upload")
                            .CommonResult5(checkUp.Message).CommonResult6(0) as ReturnModel<MaPrInsertFastStocktakingResp>;
                    }
                    else
                    {
                        //存盘
                        #region 保存数据
                        JalvaRen.Middleware.Data.MerchantAssistant.StockDI.AbsStockDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_fast_stocktaking_master");
                        // The detail rows are deleted by the master's sheet number, not by each
                        // detail's own, so all earlier details for this stocktake are cleared
                        // before the new set is inserted.
                        JalvaRen.Middleware.Data.MerchantAssistant.StockDI.AbsStockDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_fast_stocktaking_detail");
                        JalvaRen.Middleware.Data.MerchantAssistant.StockDI.AbsStockDI.Create(req.MELROVANCustId).InsertFastStocktakingMaster(req.Master);
                        if (req.Detail != null && req.Detail.Count > 0)
                        {
                            // The whole detail list goes to the data layer in a single call. An
                            // empty or null list skips detail insertion but still runs the final
                            // step.
                            JalvaRen.Middleware.Data.MerchantAssistant.StockDI.AbsStockDI.Create(req.MELROVANCustId).InsertFastStocktakingDetail(req.Detail);
                        }

                        result = JalvaRen.Middleware.Data.MerchantAssistant.StockDI.AbsStockDI.Create(req.MELROVANCustId).InsertFastStocktaking(req.Master.SheetNo);
                        #endregion

                    }

                }
                catch (Exception ex)
                {
                    // Exceptions are folded into result together with the class and method names,
                    // and the lock is released on return.
                    this.ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                    return result;
                }
            }
            return result;
        }
        #endregion
    }
}
