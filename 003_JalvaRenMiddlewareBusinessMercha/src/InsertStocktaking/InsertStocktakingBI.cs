/*
 * Saves a stocktaking sheet, normal or fast, for one customer, with every data call going through
 * the up-flag status or stock data object obtained by customer id. The incoming sheet number may
 * first be replaced by one that GetMasterDetail returns, and the detail rows are given the same
 * number. A non-null CheckReCall record then ends the call early with a status built from that
 * record. Otherwise the existing master and detail rows for the sheet are deleted, the new ones
 * are inserted, and the data layer's final InsertStocktaking result is returned. Order-state
 * update and query pass straight through to the up-flag layer.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Business.MerchantAssistant.BusinessCallBack;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.REST.Util;
using System;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.MerchantAssistant.InsertStocktaking
{
    /// <summary>
    /// 盘点
    /// </summary>
    public class InsertStocktakingBI : AccessTokenBaseBLL
    {
        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertStocktakingResp> InsertStocktaking(MaPrInsertStocktakingReq req)
        {
            var res = new ReturnModel<MaPrInsertStocktakingResp>
            {
                Data = new MaPrInsertStocktakingResp()
            };

            try
            {
                // GetMasterDetail gets the incoming sheet number and the master table name; a
                // non-blank return replaces the sheet number used for every later step, and a
                // blank return keeps the caller's number.
                var sheetNo = AbsUpFlagStatusDI.Create(req.MELROVANCustId).GetMasterDetail(req.Master.SheetNo, "ma_t_stocktaking_master");
                if (!string.IsNullOrWhiteSpace(sheetNo))
                {
                    req.Master.SheetNo = sheetNo;
                    // Detail rows are restamped so that master and detail share the number the
                    // deletes and inserts below use; skipping this would leave detail rows under
                    // the old number.
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        req.Detail.ForEach(item =>
                        {
                            item.SheetNo = req.Master.SheetNo;
                        });
                    }
                }
                // The check runs only after the sheet number is settled, so it looks at the same
                // number that would otherwise be deleted and re-inserted.
                var data = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_stocktaking_master");
                if (data != null)
                {
                    // StatusNo is parsed into ReturnEnum by name or numeric text, and Enum.Parse
                    // throws on no match, which lands in the catch; the record's Data becomes the
                    // response SheetNo and its Message fills both message slots.
                    return res.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), data.StatusNo)).CommonResult2(new MaPrInsertStocktakingResp { SheetNo = data.Data }).CommonResult3(data.Message).CommonResult4("InsertStocktakingBI", "InsertStocktaking").CommonResult5(data.Message).CommonResult6(0);
                }
                // Both tables are cleared for this sheet before any insert, so sending the same
                // sheet again replaces its rows instead of adding to them.
                AbsStockDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_stocktaking_master");
                AbsStockDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_stocktaking_detail");
                // 插入盘点单主表
                AbsStockDI.Create(req.MELROVANCustId).InsertStocktakingMaster(req.Master);
                // 插入盘点单明细
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // A null or empty detail list skips only this insert, so a master-only sheet
                    // is still saved.
                    AbsStockDI.Create(req.MELROVANCustId).InsertStocktakingDetail(req.Detail);
                }

                // The caller gets the data layer's result directly; res is only returned from the
                // early-exit and exception paths.
                return AbsStockDI.Create(req.MELROVANCustId).InsertStocktaking(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                // ResultException fills res by reference, using the class name and current method
                // name as context.
                DBHelper.Instance.ResultException(ref res, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return res;
            }
        }

        /// <summary>
        /// 盘点
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertFastStocktakingResp> InsertFastStocktaking(MaPrInsertFastStocktakingReq req)
        {
            var res = new ReturnModel<MaPrInsertFastStocktakingResp>
            {
                Data = new MaPrInsertFastStocktakingResp()
            };

            try
            {
                // Same flow as InsertStocktaking, applied to the fast-stocktaking master and
                // detail tables.
                var sheetNo = AbsUpFlagStatusDI.Create(req.MELROVANCustId).GetMasterDetail(req.Master.SheetNo, "ma_t_fast_stocktaking_master");
                if (!string.IsNullOrWhiteSpace(sheetNo))
                {
                    req.Master.SheetNo = sheetNo;
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        req.Detail.ForEach(item =>
                        {
                            item.SheetNo = req.Master.SheetNo;
                        });
                    }
                }
                var data = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_fast_stocktaking_master");
                if (data != null)
                {
                    // Built like the normal path, but with different source names passed to
                    // CommonResult4.
                    return res.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), data.StatusNo)).CommonResult2(new MaPrInsertFastStocktakingResp { SheetNo = data.Data }).CommonResult3(data.Message).CommonResult4("MaPrInsertFastStocktakingCore", "Upload").CommonResult5(data.Message).CommonResult6(0);
                }
                AbsStockDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_fast_stocktaking_master");
                AbsStockDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_fast_stocktaking_detail");
                // 插入盘点单主表
                AbsStockDI.Create(req.MELROVANCustId).InsertFastStocktakingMaster(req.Master);
                // 插入盘点单明细
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    AbsStockDI.Create(req.MELROVANCustId).InsertFastStocktakingDetail(req.Detail);
                }

                // Unlike InsertStocktaking, the result is stored in res and returned after the try
                // block, and exceptions go to the inherited ResultException rather than DBHelper.
                res = AbsStockDI.Create(req.MELROVANCustId).InsertFastStocktaking(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                this.ResultException(ref res, ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return res;
            }

            return res;

        }

        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> UpdateOrderStateResult(string sheetNo, string Msg,string custId)
        {
            // Passes the sheet number and message to the up-flag layer for the given customer and
            // returns its result unchanged.
            return AbsUpFlagStatusDI.Create(custId).UpdateOrderStateResult(sheetNo, Msg);
        }

        /// <summary>
        /// 查询单据状态
        /// </summary>
        /// <returns></returns>
        public ReturnModel<MaPrInsertStocktakingResp> GetOrderStateResult(OrderStateReq req)
        {
            // The customer id carried in the request selects the data object; the query itself is
            // delegated as is.
            return AbsUpFlagStatusDI.Create(req.MELROVANCustId).GetOrderStateResult(req);
        }
    }
}
