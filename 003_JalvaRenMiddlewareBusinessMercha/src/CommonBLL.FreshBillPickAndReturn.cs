/*
 * Business operations for one partial class: refunding a delivery order, counter item and grant
 * lookups, fresh-bill queries and settings, a generic ERP stored-procedure runner, and saving
 * front-desk pick and return detail lists. Every method starts from a new ReturnModel, creates a
 * data-access object for the tenant given by req.MELROVANCustId, makes one query or one batch of
 * statements, and maps the DataSet tables into the returned data. Any exception is logged under
 * the method name and returned as a business-logic failure carrying the exception message. The
 * refund is serialized per order id with a short resubmission window, and the save methods number
 * each detail row before all statements run in one ExecuteSqlStoreTrans call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Data.Imp;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using MerchantAssistant2 = JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json.Linq;
using FreashDI = JalvaRen.Middleware.Data.MerchantAssistant.FreashDI;
using TicketDI = JalvaRen.Middleware.Data.MerchantAssistant.TicketDI;
using UpFlagDI = JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using VipInfoDI = JalvaRen.Middleware.Data.MerchantAssistant.VipInfoDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    public partial class CommonBLL
    {

        /// <summary>
        /// Type "3" is handled as a partial refund and any other accepted value, which can only be
        /// "2", as a whole-order refund. The order must first pass the ticket DAL's status check
        /// before any statements are built.
        /// </summary>
        public ReturnModel<bool> RefundXQWMOrder(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertXQWMOrderReq req)
        {
            var obj = new ReturnModel<bool>();
            // LockHelper supplies a lock object for this order id, so concurrent refunds of the
            // same order wait on the same monitor while different orders proceed independently.
            LockObj key = LockHelper.GetLock(req.Master.id);
            Monitor.Enter(key);
            // ExpireDate is cleared to null in the finally block, and a null ExpireDate compares
            // false here, so a call is only rejected while another call for the same id has set
            // the three-second window and not yet finished.
            if (key.ExpireDate >= DateTime.Now)
            {
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), "3s内不能重复保存", false);
            }
            // The window starts at entry, for example a call at 10:00:00 sets 10:00:03.
            key.ExpireDate = DateTime.Now.AddSeconds(3);

            try
            {
                if (req.Master?.id == null)
                {
                    return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), "请求参数有错误：id", false);
                }
                if (req.Type != "2" && req.Type != "3")
                {
                    return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), "退款接口参数Type=2||3", false);
                }
                var dal = TicketDI.AbsTicketDI.Create(req.MELROVANCustId);
                var qryFreashPrBillStatusRes = dal.CheckXQWMOrderStatus(req.Master.id, req.Type);
                // Three conditions must all hold to continue: the call itself succeeded, it
                // returned data, and that data's IsSuccess equals "1". For the error text, the
                // row's ErrMsg is preferred and the call's Message is the fallback.
                if (qryFreashPrBillStatusRes.Success == false || qryFreashPrBillStatusRes.Data == null || qryFreashPrBillStatusRes.Data.IsSuccess != "1")
                {
                    var message = qryFreashPrBillStatusRes.Data?.ErrMsg ?? qryFreashPrBillStatusRes.Message;
                    return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), message, false);
                }

                // Partial refund needs the order to already exist in wm_t_temp_master under this
                // id; otherwise the caller is told to confirm the order was accepted.
                if (req.Type == "3")//部分退款
                {
                    var checkStatus = UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).IsExistData("wm_t_temp_master", "id", req.Master.id);
                    if (!checkStatus)
                    {
                        return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), "订单不存在，请确定是否已接单", false);

                    }
                    //部分退款
                    var transList = dal.GetRefundPartXQWMOrderTransResp(req);
                    // The ticket DAL only builds the statement list; it is executed through the
                    // fresh DAL's ExecuteSqlStoreTrans for the same tenant.
                    FreashDI.AbsFreashDI.Create(req.MELROVANCustId).ExecuteSqlStoreTrans(transList);
                }
                else
                {
                    var transList = dal.GetRefundAllXQWMOrderTransResp(req);//整单退款
                    FreashDI.AbsFreashDI.Create(req.MELROVANCustId).ExecuteSqlStoreTrans(transList);
                }


                // Success is returned only when the executor did not throw; a throw goes to the
                // catch block and becomes a failure with the exception message.
                return CommonDealReturnModel.Success(obj, true);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, false);
            }
            finally
            {
                // ExpireDate is reset before Monitor.Exit so the next caller for this id does not
                // see a stale window and get rejected.
                key.ExpireDate = null;
                Monitor.Exit(key);
            }
        }

        /// <summary>
        /// Returns the first table of the DAL result as it is; a null Data or an empty table
        /// collection throws and becomes a failure response.
        /// </summary>
        public ReturnModel<DataTable> GetCounterItemList(MerchantAssistant2.GetCounterItemListReq req)
        {
            var obj = new ReturnModel<DataTable>();

            try
            {
                // modle is used only for its DataSet; the DAL's own Success flag is not checked
                // here.
                var modle = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetCounterItemList(req);
                return CommonDealReturnModel.Success(obj, modle.Data.Tables[0]);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (DataTable)null);
            }
        }

        /// <summary>
        /// The grant lookup returns only the first row of the first table, converted by
        /// JsonHelper.FirstOrDefaultToJObject.
        /// </summary>
        public ReturnModel<JObject> GetCounterGrant(MerchantAssistant2.GetCounterGrantReq req)
        {
            var obj = new ReturnModel<JObject>();

            try
            {
                var modle = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetCounterGrant(req);
                return CommonDealReturnModel.Success(obj, JsonHelper.FirstOrDefaultToJObject(modle.Data.Tables[0]));

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (JObject)null);
            }
        }

        /// <summary>
        /// Same pattern as the grant lookup: the fresh DAL's first table is reduced to one JObject.
        /// </summary>
        public ReturnModel<JObject> GetFreashPrBill(MerchantAssistant2.GetFreashPrBillReq req)
        {
            var obj = new ReturnModel<JObject>();

            try
            {
                var modle = FreashDI.AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBill(req);
                return CommonDealReturnModel.Success(obj, JsonHelper.FirstOrDefaultToJObject(modle.Data.Tables[0]));

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (JObject)null);
            }
        }

        /// <summary>
        /// Branch rows come back as the whole first table, not converted to JSON.
        /// </summary>
        public ReturnModel<DataTable> GetFreashPrBillBranch(MerchantAssistant2.GetFreashPrBillBranchReq req)
        {
            var obj = new ReturnModel<DataTable>();

            try
            {
                var modle = FreashDI.AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillBranch(req);
                return CommonDealReturnModel.Success(obj, modle.Data.Tables[0]);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (DataTable)null);
            }
        }

        /// <summary>
        /// Status is returned as one JObject taken from the first table of the fresh DAL result.
        /// </summary>
        public ReturnModel<JObject> GetFreashPrBillStatus(MerchantAssistant2.GetFreashPrBillStatusReq req)
        {
            var obj = new ReturnModel<JObject>();

            try
            {
                var modle = FreashDI.AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillStatus(req);
                return CommonDealReturnModel.Success(obj, JsonHelper.FirstOrDefaultToJObject(modle.Data.Tables[0]));

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (JObject)null);
            }
        }

        /// <summary>
        /// Reads settings but takes the update request type as its parameter, sharing it with
        /// UpdateFreashPrBillSystemSet below.
        /// </summary>
        public ReturnModel<JObject> GetFreashPrBillSystemSet(MerchantAssistant2.UpdateFreashPrBillSystemSetReq req)
        {
            var obj = new ReturnModel<JObject>();

            try
            {
                var modle = FreashDI.AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillSystemSet(req);
                return CommonDealReturnModel.Success(obj, JsonHelper.FirstOrDefaultToJObject(modle.Data.Tables[0]));

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (JObject)null);
            }
        }
        /// <summary>
        /// Whatever first table the update call returns is converted to one JObject and passed
        /// back.
        /// </summary>
        public ReturnModel<JObject> UpdateFreashPrBillSystemSet(MerchantAssistant2.UpdateFreashPrBillSystemSetReq req)
        {
            var obj = new ReturnModel<JObject>();
            try
            {
                var modle = FreashDI.AbsFreashDI.Create(req.MELROVANCustId).UpdateFreashPrBillSystemSet(req);
                return CommonDealReturnModel.Success(obj, JsonHelper.FirstOrDefaultToJObject(modle.Data.Tables[0]));

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (JObject)null);
            }
        }
        /// <summary>
        /// Procedure parameter names are read from the database and matched case-insensitively
        /// against the keys of the JSON object in req.Parms. A key prefixed with "out " becomes a
        /// VarChar(255) output parameter, any other matching key becomes a VarChar input parameter,
        /// and unmatched procedure parameters are sent as null.
        /// </summary>
        public ReturnModel<System.Data.DataSet> RunErpProcedureCommonFunc(MerchantAssistant2.RunErpProcedureCommonFuncReq req)
        {
            // Data starts as an empty DataSet, but the failure path in the catch block passes null
            // explicitly.
            var obj = new ReturnModel<System.Data.DataSet>
            {
                Data = new DataSet()
            };

            try
            {
                // A blank procedure name is thrown rather than returned, so it is logged and
                // surfaces as a failure with this message.
                if (string.IsNullOrWhiteSpace(req.ProName))
                {
                    throw new Exception("请求参数不正确");
                }

                var dal = FreashDI.AbsFreashDI.Create(req.MELROVANCustId);

                // The comparison below prefixes JSON keys with "@" before matching, so these names
                // are compared with their "@" included.
                var proParams = dal.GetErpProcedureParamsBySysColumns(req.ProName);

                int outCount = 0;
                List<DbPars> lstPars = new List<DbPars>();
                IDictionary<string, JToken> dicParms = Newtonsoft.Json.JsonConvert.DeserializeObject<JObject>(req.Parms);

                if (proParams != null)
                {
                    foreach (var item in proParams)
                    {
                        bool blnExists = false;
                        if (dicParms != null)
                        {
                            foreach (var itemPar in dicParms)
                            {
                                // Example: procedure parameter "@Msg" matches key "msg" through
                                // the first test and key "out msg" through the second, because
                                // "out " is replaced by "@". If both keys are present, both are
                                // added.
                                if ("@" + itemPar.Key.ToLower() == item.ToLower() || @itemPar.Key.ToLower().Replace("out ", "@") == item.ToLower())
                                {
                                    if (itemPar.Key.ToString().ToLower().StartsWith("out "))
                                    {
                                        // outCount sizes the array that receives output values, so
                                        // it must count every output parameter added.
                                        outCount++;
                                        lstPars.Add(new DbPars()
                                        {
                                            SqlDbType = SqlDbType.VarChar,
                                            Direction = ParameterDirection.Output,
                                            Size = 255,
                                            ParameterName = "@" + itemPar.Key.Replace("out ", ""),
                                            Value = ""
                                        });
                                    }
                                    else
                                    {
                                        // Size is twice the value's text length, for example "ABC"
                                        // gives 6; the value is always sent as its string form.
                                        var size = itemPar.Value.ToString().Length * 2;
                                        lstPars.Add(new DbPars()
                                        {
                                            SqlDbType = SqlDbType.VarChar,
                                            Size = size,
                                            ParameterName = "@" + itemPar.Key,
                                            Value = itemPar.Value.ToString()
                                        });
                                    }
                                    blnExists = true;
                                }
                            }
                        }
                        // The procedure's own parameter name is used here, so every parameter it
                        // declares is supplied even when the JSON omits it.
                        if (!blnExists)
                        {
                            lstPars.Add(new DbPars()
                            {
                                SqlDbType = SqlDbType.VarChar,
                                Size = 20,
                                ParameterName = item,
                                Value = null
                            });
                        }
                    }
                }


                // With at least one output parameter, the outPars array of length outCount is
                // filled by reference and returned as the third argument of Success with null
                // data. Otherwise the DAL's own ReturnModel is returned directly, with
                // IsExecLongTime passed through.
                if (outCount > 0)
                {
                    var outPars = new object[outCount];
                    dal.RunErpProcedureCommonFuncWithMsg(req.ProName, lstPars.ToArray(), ref outPars);
                    return CommonDealReturnModel.Success(obj, null, outPars);
                }
                else
                {
                    return dal.RunErpProcedureCommonFunc(req.ProName, lstPars.ToArray(), req.IsExecLongTime);
                }

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (DataSet)null);
            }


        }




        #region 前台领用入库

        #region 前台领用单


        /// <summary>
        /// 查询前台领用单 拉杆
        /// </summary>
        /// <returns></returns>
        public ReturnModel<DataTable> GetFreashPrBillPsBranch(MerchantAssistant2.GetFreashPrBillPsBranchReq req)
        {
            var obj = new ReturnModel<DataTable>();

            try
            {
                var modle = FreashDI.AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPsBranch(req);
                // The whole first table is returned as it is.
                return CommonDealReturnModel.Success(obj, modle.Data.Tables[0]);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (DataTable)null);
            }
        }

        /// <summary>
        /// 查询前台领用单 拉杆
        /// </summary>
        /// <returns></returns>
        public ReturnModel<object> GetFreashPrBillPrDetail(MerchantAssistant2.GetFreashPrBillPrDetailReq req)
        {
            var obj = new ReturnModel<object>();

            try
            {
                var modle = FreashDI.AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPrDetail(req);
                // The DAL result must contain at least two tables: table 0 becomes pholderinfo and
                // table 1 becomes prdetail in an anonymous object. A missing table throws and
                // becomes a failure.
                return CommonDealReturnModel.Success(obj, new { pholderinfo = modle.Data.Tables[0], prdetail = modle.Data.Tables[1] });

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (object)null);
            }
        }




        /// <summary>
        /// 保存前台领用单 拉杆
        /// </summary>
        /// <returns></returns>
        public ReturnModel<string> InsertFreashPrBillPrDetail(MerchantAssistant2.InsertFreashPrBillPrDetailReq req)
        {
            var obj = new ReturnModel<string>();

            try
            {
                // A null request, a null list or an empty list is rejected before any statement is
                // built, so no empty transaction is run.
                if (req == null || req.DetailList == null || req.DetailList.Count == 0)
                {
                    return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), "记录不能为空", (string)null);
                }
                var lstParams = new List<TransResp>();

                for (int i = 0; i < req.DetailList.Count; i++)
                {
                    // Each row is given the total row count and a 1-based sequence number before
                    // its statement is built; for example, three rows get Count 3 and FlowId 1, 2
                    // and 3. This changes the caller's request objects in place.
                    req.DetailList[i].Count = req.DetailList.Count;
                    req.DetailList[i].FlowId = i + 1;
                    lstParams.Add(FreashDI.AbsFreashDI.Create(req.MELROVANCustId).GetInsertFreashPrBillPrDetailParms(req.DetailList[i]));
                }

                // Every statement is built first and then all are executed in one
                // ExecuteSqlStoreTrans call, so a failure while building any row means nothing
                // runs.
                FreashDI.AbsFreashDI.Create(req.MELROVANCustId).ExecuteSqlStoreTrans(lstParams);

                // Success carries no data; the caller only learns that the batch did not throw.
                return CommonDealReturnModel.Success(obj, (string)null, (object)null);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (string)null);
            }
        }

        #endregion
        #region 前台退仓单

        /// <summary>
        ///  前台退仓
        /// </summary>
        /// <returns></returns>
        public ReturnModel<DataTable> GetFreashPrBillPiDetail(MerchantAssistant2.GetFreashPrBillPiDetailReq req)
        {
            var obj = new ReturnModel<DataTable>();

            try
            {
                var modle = FreashDI.AbsFreashDI.Create(req.MELROVANCustId).GetFreashPrBillPiDetail(req);
                // Return-to-warehouse detail rows are passed back as the first table, the same way
                // as the pick branch query.
                return CommonDealReturnModel.Success(obj, modle.Data.Tables[0]);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (DataTable)null);
            }
        }



        /// <summary>
        /// 保存前台退仓单 拉杆
        /// </summary>
        /// <returns></returns>
        public ReturnModel<string> InsertFreashPrBillPiDetail(MerchantAssistant2.InsertFreashPrBillPiDetailReq req)
        {
            var obj = new ReturnModel<string>();

            try
            {
                // The same empty-list guard as the pick save; an empty return bill never reaches
                // the database.
                if (req == null || req.DetailList == null || req.DetailList.Count == 0)
                {
                    return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), "记录不能为空", (string)null);
                }
                var lstParams = new List<TransResp>();

                for (int i = 0; i < req.DetailList.Count; i++)
                {
                    // Numbering follows the pick save: total Count on every row and FlowId
                    // counting from 1 in list order.
                    req.DetailList[i].Count = req.DetailList.Count;
                    req.DetailList[i].FlowId = i + 1;
                    lstParams.Add(FreashDI.AbsFreashDI.Create(req.MELROVANCustId).GetInsertFreashPrBillPiDetailParms(req.DetailList[i]));
                }

                // The whole return bill is written in one call only after every row's statement
                // has been built.
                FreashDI.AbsFreashDI.Create(req.MELROVANCustId).ExecuteSqlStoreTrans(lstParams);

                return CommonDealReturnModel.Success(obj, (string)null, (object)null);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(obj, ((int)ErrorCode.业务逻辑错误).ToString(), ex.Message, (string)null);
            }
        }
        #endregion

        #endregion 前台领用
    }
}
