/*
 * Runs cashier operations through data-access objects chosen by the request's MELROVANCustId and
 * wraps each result in a ReturnModel. Exceptions raised inside each try block are logged under a
 * "DWT:" prefix and returned as a Fail carrying the 失败 status code and the exception message. The
 * report methods check how many tables a procedure returned before naming them by position, and
 * the generic report call turns a JSON object into VarChar procedure parameters. The batch methods
 * stage detail rows under a fresh GUID, run a procedure that is given that GUID, then delete the
 * staged rows. Vip card recharge checks a DES-decrypted signature, holds a per-order lock that
 * refuses repeats within three seconds, and then either calls the CyraVia HTTP client or the
 * VipCost data layer.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.FreashDI;
using JalvaRen.Middleware.REST.Util;
using System.Data;
using JalvaRen.Middleware.Data.MerchantAssistant.ReportDI;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using System.Reflection;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI;
using JalvaRen.Middleware.Model.MerchantAssistant;
using Newtonsoft;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using System.Threading;
using JalvaRen.Middleware.Data.PDA;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// 收银通用
    /// </summary>
    public partial class CommonBLL
    {
        /// <summary>
        /// 盘点更新预盘点接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> UpdatePreCheckShelf(PreStockCheckWhenStockTakingReq req)
        {
            try
            {
                // The data layer's result is passed back unchanged; only an exception from
                // creating the stock object or from the update is turned into a Fail.
                return AbsStockDI.Create(req.MELROVANCustId).UpdatePreCheckShelf(req);
            }
            catch (Exception ex)
            {
                ReturnModel<string> returnModel = new ReturnModel<string>();
                // The method name is read at run time so the log entry names this operation.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, ((int)Status.失败).ToString(), ex.Message);
            }
        }
       
        /// <summary>
        /// 商品分类
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetReportGroupSet(MaPrReportGroupSetReq req)
        {
            ReturnModel<object> returnModel = new ReturnModel<object>();
            try
            {

                // The procedure must return at least two tables: the first is exposed as ReadMode
                // and the second as Group. If resp or its Data is null, the lifted comparison is
                // false, so the null-conditional chain yields null tables inside a success result.
                ReturnModel<DataSet> resp = AbsReportDI.Create(req.MELROVANCustId).GetReportGroupSet(req);
                //结果集异常
                if (resp?.Data?.Tables?.Count < 2)
                {
                    // The 过程返回结果集异常 status marks a procedure that returned too few tables, which
                    // keeps it apart from the 失败 status used for exceptions.
                    return CommonDealReturnModel.Fail<object>(returnModel, ((int)Status.过程返回结果集异常).ToString(), "过程返回结果集异常");
                }
                return CommonDealReturnModel.Success<object>(returnModel, new
                {
                    ReadMode = resp?.Data?.Tables[0],
                    Group = resp?.Data?.Tables[1],

                }, null, 0, "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, ((int)Status.失败).ToString(), ex.Message);
            }

        }
        /// <summary>
        /// 智能报表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetReportGroupCondition(MaPrReportGroupConditionReq req)
        {
            ReturnModel<object> returnModel = new ReturnModel<object>();
            try
            {

                // Six tables are required and are mapped by position, from index 0 as ReadMode
                // through index 5 as Symbol. Any tables after the sixth are ignored, and
                // reordering the procedure's result sets would swap these names.
                ReturnModel<DataSet> resp = AbsReportDI.Create(req.MELROVANCustId).GetReportGroupCondition(req);
                //结果集异常
                if (resp?.Data?.Tables?.Count < 6)
                {
                    return CommonDealReturnModel.Fail<object>(returnModel, ((int)Status.过程返回结果集异常).ToString(), "过程返回结果集异常");
                }
                return CommonDealReturnModel.Success<object>(returnModel, new
                {
                    ReadMode = resp?.Data?.Tables[0],
                    Key = resp?.Data?.Tables[1],
                    Time = resp?.Data?.Tables[2],
                    Rule = resp?.Data?.Tables[3],
                    Sign = resp?.Data?.Tables[4],
                    Symbol = resp?.Data?.Tables[5],
                }, null, 0, "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, ((int)Status.失败).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 智能报表数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataSet> GetReportGroupDataCommon(MaPrReportGroupDataCommonProcedureReq req)
        {
            ReturnModel<DataSet> returnModel = new ReturnModel<DataSet>();
            try
            {
                // ProName names the stored procedure to run. It is checked first, so a request
                // without one fails before any JSON is parsed.
                if (string.IsNullOrWhiteSpace(req.ProName))
                {
                    return CommonDealReturnModel.Fail<DataSet>(returnModel, ((int)Status.失败).ToString(), "参数ProName不能为空");
                }
                List<DbPars> paras = new List<DbPars>();
                // Parms must be the text of a JSON object, and each top-level property becomes one
                // procedure parameter. A JSON null gives a null dictionary, so the procedure runs
                // with no parameters. An array or malformed text throws and ends in the catch.
                IDictionary<string, JToken> dict = JsonConvert.DeserializeObject<JObject>(req.Parms);
                if (dict != null)
                {
                    foreach (var item in dict)
                    {
                        // The size is twice the length of the value's string, or 20 when that
                        // string is empty. For {"BranchNo":"0001"} this gives @BranchNo as VarChar
                        // of size 8 holding "0001". Nested objects or arrays are passed as their
                        // JSON text.
                        var lens = item.Value.ToString().Length * 2;
                        if (lens == 0) { lens = 20; }
                        paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = lens, ParameterName = "@" + item.Key, Value = item.Value.ToString() });
                    }
                }

                // The DataSet is returned exactly as the report data layer produced it.
                return AbsReportDI.Create(req.MELROVANCustId).GetReportGroupDataCommon(req.ProName, paras.ToArray());
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataSet>(returnModel, ((int)Status.失败).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 会员卡充值冲正
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> InsertDepositMoneyInVipCard(MaPrInsertVipDepositMoneyReq req)
        {
            var returnModel = new ReturnModel<string>();
            // A null request or a blank order_no fails before the signature check, because
            // order_no is both part of the signed text and the lock key.
            if(string.IsNullOrWhiteSpace(req?.order_no))
            {
                return CommonDealReturnModel.Fail(returnModel, ((int)Status.失败).ToString(), "充值单号不能为空");
            }
            LockObj lck;
            //业务签名判断
            if (true)
            {
                // The expected plain text is order_no, branch_no and the three amounts joined with
                // no separators, each amount in its default ToString form. For order A1, branch 01
                // and amounts 10, 10 and 2, it is "A10110102". DataSign must decrypt to this text,
                // compared ignoring case.
                string strMd5 = req.order_no + req.branch_no + req.pay_amt.ToString() + req.cz_amt.ToString() + req.zs_amt.ToString();
                string dataSignRight = EncryptHelper2.DecryptDES(req.DataSign,"CHANGEME");
                if (string.IsNullOrWhiteSpace(dataSignRight) || string.Compare(strMd5, dataSignRight, true) != 0)
                {
                    return CommonDealReturnModel.Fail(returnModel, ((int)Status.失败).ToString(), "数据签名验证不通过");
                }
            }
            //1.服务端同步校验
                //单号加锁
            lck =  LockHelper.GetLock(req.order_no);
            // One lock object is shared per order_no, so concurrent requests for the same order
            // queue here. Its ExpireDate records the time until which a repeat is refused.
            Monitor.Enter(lck);
            //3s内
            if (lck.ExpireDate >= DateTime.Now)
            {
                // This early return is outside the try, so the monitor is released here and not by
                // the finally block.
                Monitor.Exit(lck);
                return CommonDealReturnModel.Fail(returnModel, ((int)Status.失败).ToString(), "3s内不能重复保存");
            }
            // The expiry is set before the work starts, so a request that was waiting on the
            // monitor sees it when it gets in and is refused.
            lck.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                // Status and CreateDate are filled in on the request before either recharge path
                // runs.
                req.Status = "1";
                req.CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (HttpRequestZT.IsCyraVia())
                {
                    // Amounts go to the HTTP calls as integer hundredths, so 12.5 becomes 1250.
                    // Convert.ToInt32 rounds any finer fraction instead of truncating it, and a
                    // value outside the Int32 range throws into the catch.
                    var czAmt = Convert.ToInt32(req.cz_amt * 100);
                    var zsAmt = Convert.ToInt32(req.zs_amt * 100);
                    // CardSource "1" recharges a physical card by card_no; any other value
                    // recharges a member by userId.
                    if(req.CardSource == "1") //实体卡
                    {
                        var ret = HttpRequestZT.CreateInstance().CyraViaEntityCardRecharge(czAmt, req.TradeNo, req.pay_way, req.czsuit_no
                            , req.order_no, req.card_no, zsAmt, req.branch_no, req.cler_no);
                        if (ret.Success)
                        {
                            // The returned balance is in hundredths and is scaled back for
                            // display, so a currentMoney of 1250 becomes "12.50". This path always
                            // reports point as "0".
                            return CommonDealReturnModel.Success(returnModel, "1", new
                            {
                                balance = (Convert.ToInt32(ret.Data.currentMoney) / 100d).ToString("f2") ,
                                point = "0"
                            }, 0, "成功");
                        }
                        else {
                            // The remote status number and message are passed through as the
                            // failure.
                            return CommonDealReturnModel.Fail(returnModel, ret.StatusNo, ret.Message);
                        }
                    }
                    else
                    {
                        var ret = HttpRequestZT.CreateInstance().CyraViaMemberRecharge(czAmt, req.TradeNo, req.pay_way,req.czsuit_no
                            , req.order_no, req.userId, zsAmt, req.branch_no, req.cler_no);
                        if (ret.Success)
                        {
                            // On this path the balance comes from rechargeBalance, and point is
                            // the remote currentIntegralB value.
                            return CommonDealReturnModel.Success(returnModel, "1", new
                            {
                                balance = (Convert.ToInt32(ret.Data.rechargeBalance) / 100d).ToString("f2"),
                                point = ret.Data.currentIntegralB
                            }, 0, "成功");
                        }
                        else
                        {
                            return CommonDealReturnModel.Fail(returnModel, ret.StatusNo, ret.Message);
                        }
                    }
                }
                
               // When CyraVia mode is off, the recharge goes to the VipCost data layer, still
               // under the order lock.
               return AbsVipCostDI.Create(req.MELROVANCustId).InsertDepositMoneyInVipCard(req);

            }
            catch (Exception ex)
            {
              
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, ((int)Status.失败).ToString(), ex.Message);
            }
            finally
            {
                // The expiry restarts when the work ends, so the same order is refused until three
                // seconds after the previous call finished. A call ending at time t blocks repeats
                // until t plus 3 seconds.
                lck.ExpireDate = DateTime.Now.AddSeconds(3);
                Monitor.Exit(lck);
            }
         
        }
        /// <summary>
        /// Stages req.Details under a new GUID, lets MaInsertAgrpGather use them through that GUID,
        /// then deletes them. The GUID keeps the details of concurrent calls apart in the shared
        /// staging table.
        /// </summary>
        public ReturnModel<DataSet> InsertAgrpGather(InsertAgrpGatherReq req)
        {
            ReturnModel<DataSet> returnModel = new ReturnModel<DataSet>();
            string guidNo = Guid.NewGuid().ToString();
            AbsItemDI absItemDI = AbsItemDI.Create(req.MELROVANCustId);
            bool detailInserted = false;
            try
            {
                //insert detail
                absItemDI.InsertAgrpGatherDetail(guidNo, req.Details);
                // This flag lets the catch block delete staged rows only when the insert actually
                // completed.
                detailInserted = true;
                // The staged rows are deleted even when this result reports failure, because only
                // an exception skips the delete that follows.
                returnModel = absItemDI.MaInsertAgrpGather(guidNo, req);
                //delete detail
                absItemDI.DeleteAgrpGatherDetailByGuidNo(guidNo);
                return returnModel;
            }
            catch (Exception ex)
            {
                // If the delete on the success path throws, it is run again here.
                if(detailInserted)
                {
                    absItemDI.DeleteAgrpGatherDetailByGuidNo(guidNo);
                }
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataSet>(returnModel, ((int)Status.失败).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 开菜打印
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetCookPrint(CookPrintReq req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                List<DbPars> paras = new List<DbPars>();
                // Each filter is sent as a VarChar(100) parameter to ma_pr_get_cookprint.
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@PrintName", Value = req.PrintName });
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@ItemId", Value = req.ItemId });
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@ItemSubNo", Value = req.ItemSubNo });
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@RowVersion", Value = req.RowVersion });
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@QueryCount", Value = req.QueryCount });
                var ret = AbsFreashDI.Create(req.MELROVANCustId)
                    .RunErpProcedureCommonFunc("ma_pr_get_cookprint", paras.ToArray());
                // Only the first result table is returned. A missing DataSet or table raises an
                // exception, which becomes a Fail.
                return CommonDealReturnModel.Success(returnModel, ret.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(returnModel, ((int)Status.失败).ToString(), ex.Message);
            }
           
        }
        /// <summary>
        /// 添加供应商申请批量
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataSet> FreashPrBill_Insert_itemsup(freashPrBill_insert_itemsupReq req)
        {
            ReturnModel<DataSet> returnModel = new ReturnModel<DataSet>();
            // Follows the same stage-run-delete flow as InsertAgrpGather, but the staged rows are
            // used by ma_pr_freashPrBill_insert_itemsup together with SheetNo and SupId.
            string guidNo = Guid.NewGuid().ToString();
            AbsItemDI absItemDI = AbsItemDI.Create(req.MELROVANCustId);
            bool detailInserted = false;
            try
            {
                //insert detail
                absItemDI.InsertAgrpGatherDetail(guidNo, req.Details);
                detailInserted = true;


                List<DbPars> paras = new List<DbPars>();
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@SheetNo", Value = req.SheetNo });
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@SupId", Value = req.SupId });
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@GuidNo", Value = guidNo });
                returnModel = AbsFreashDI.Create(req.MELROVANCustId)
                    .RunErpProcedureCommonFunc("ma_pr_freashPrBill_insert_itemsup", paras.ToArray());
                //delete detail
                absItemDI.DeleteAgrpGatherDetailByGuidNo(guidNo);
                return returnModel;
            }
            catch (Exception ex)
            {
                // Staged rows are removed only if the detail insert succeeded; otherwise nothing
                // under this GUID exists.
                if (detailInserted)
                {
                    absItemDI.DeleteAgrpGatherDetailByGuidNo(guidNo);
                }
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataSet>(returnModel, ((int)Status.失败).ToString(), ex.Message);
            }
            
        }
        /// <summary>
        /// 添加申请预览
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataSet> FreashPrBill_Insert_itemstock(freashPrBill_insert_itemstockReq req)
        {
            ReturnModel<DataSet> returnModel = new ReturnModel<DataSet>();
            // Same staging flow, with BranchNo and the GUID passed to
            // ma_pr_freashPrBill_insert_itemstock.
            string guidNo = Guid.NewGuid().ToString();
            AbsItemDI absItemDI = AbsItemDI.Create(req.MELROVANCustId);
            bool detailInserted = false;
            try
            {
                //insert detail
                absItemDI.InsertAgrpGatherDetail(guidNo, req.Details);
                detailInserted = true;


                List<DbPars> paras = new List<DbPars>();
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@BranchNo", Value = req.BranchNo });
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@GuidNo", Value = guidNo });
                returnModel = AbsFreashDI.Create(req.MELROVANCustId)
                    .RunErpProcedureCommonFunc("ma_pr_freashPrBill_insert_itemstock", paras.ToArray());
                //delete detail
                absItemDI.DeleteAgrpGatherDetailByGuidNo(guidNo);
                return returnModel;
            }
            catch (Exception ex)
            {
                if (detailInserted)
                {
                    absItemDI.DeleteAgrpGatherDetailByGuidNo(guidNo);
                }
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataSet>(returnModel, ((int)Status.失败).ToString(), ex.Message);
            }
        }
        public ReturnModel<DataSet> InsertOperRoles(InsertOperRolesReq req)
        {
            ReturnModel<DataSet> returnModel = new ReturnModel<DataSet>();
            // A null or empty detail list is rejected before anything is staged, so this path
            // needs no cleanup.
            if (req.Details == null || req.Details.Count <= 0)
            {
                return CommonDealReturnModel.Fail<DataSet>(returnModel, ((int)Status.请求参数不存在).ToString(), "请求参数不存在");
            }
            string guidNo = Guid.NewGuid().ToString();
            AbsItemDI absItemDI = AbsItemDI.Create(req.MELROVANCustId);
            bool detailInserted = false;
            try
            {
                // Each role detail becomes a gather item under the shared GUID, with FFuncId as
                // ItemId and FValue as ItemValue. It is staged through the list overload of
                // InsertAgrpGatherDetail.
                var dic = req.Details.Select(x => new ma_t_gather_item() { GuidNo = guidNo, ItemId = x.FFuncId, ItemValue = x.FValue });
                //insert detail
                absItemDI.InsertAgrpGatherDetail(dic.ToList());
               
                detailInserted = true;

                List<DbPars> paras = new List<DbPars>();
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@RoleId", Value = req.RoleId });
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@RoleNo", Value = req.RoleNo });
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@RoleName", Value = req.RoleName });
                paras.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@GuidNo", Value = guidNo });
                // ma_pr_insert_operrole receives the role id, number and name together with the
                // GUID that locates the staged function rows.
                returnModel = AbsFreashDI.Create(req.MELROVANCustId)
                    .RunErpProcedureCommonFunc("ma_pr_insert_operrole", paras.ToArray());
                //delete detail
                absItemDI.DeleteAgrpGatherDetailByGuidNo(guidNo);
                return returnModel;
            }
            catch (Exception ex)
            {
                // Cleanup follows InsertAgrpGather: staged rows are deleted only once they were
                // written.
                if (detailInserted)
                {
                    absItemDI.DeleteAgrpGatherDetailByGuidNo(guidNo);
                }
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataSet>(returnModel, ((int)Status.失败).ToString(), ex.Message);
            }
        }
        
   }
}
