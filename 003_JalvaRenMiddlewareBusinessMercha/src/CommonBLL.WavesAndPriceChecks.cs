/*
 * Serves merchant-assistant requests for fresh-food wave bills, online ticket import, promotion
 * item search, host info, app version checks and price-check sheets. Most methods create a
 * data-access object from the request's MELROVANCustId, run one query and return its first table
 * through CommonDealReturnModel. In most methods, exceptions are logged under "DWT:" plus the
 * method name and turned into a failure carrying the ExMsg status code. The ticket import pulls an
 * order through a remote callback, writes it locally as one batch of delete and insert statements,
 * then finishes through the ticket data-access object. The promotion search intersects an online
 * on-sale item list with an ERP procedure result and pages the matches in memory, while the
 * price-check upload replaces a sheet's master and detail rows before a final procedure call.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using JalvaRen.Middleware.Common.Component.Data.Imp;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.FreashDI;
using JalvaRen.Middleware.Data.MerchantAssistant.FreashPrBillWaveDI;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Data.MerchantAssistant.TicketDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.MerchantAssistant;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.Utils;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common;
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Business.PDA.Utils;
using JalvaRen.Middleware.Common.WebApi;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// 商户助手 - 公共方法
    /// </summary>
    public partial class CommonBLL
    {
        #region 鲜 - 发单管理 - 选单
        /// <summary>
        /// 鲜 - 发单管理 - 选单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetFreashPrBillWaveListChoose(FreashPrBillWaveReq req)
        {
            // The data-access object is created on each call from the request's MELROVANCustId.
            // Only the first table of the returned DataSet is passed back. If the result or its
            // Data is null, or it has no tables, the resulting exception lands in the catch block
            // and becomes an ExMsg failure.
            var ret = new ReturnModel<DataTable>();
            try
            {
                var sqlResult = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetFreashPrBillWaveListChoose(req);
                return CommonDealReturnModel.Success(ret, sqlResult.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                // The log entry is tagged "DWT:" plus the running method's name. The exception
                // message goes back to the caller as the failure text, with the ExMsg status
                // number converted to a string.
                LogWriter.Current.WriteEx(AllowLogType.Error,
                    "DWT:" + MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, ((int)ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }
        }
        #endregion

        #region 鲜 - 发单管理 - 信息确认 - 鲜食转货架
        /// <summary>
        /// 鲜 - 发单管理 - 信息确认 - 鲜食转货架
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> GetFreashPrBillItemCheck(FreashPrBillWaveReq req)
        {
            var ret = new ReturnModel<JObject>();
            try
            {
                var sqlResult = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetFreashPrBillItemCheck(req);
                // JsonHelper.FirstOrDefaultToJObject reduces the first table to a single JObject,
                // so this call answers with one object rather than a whole table.
                return CommonDealReturnModel.Success(ret, JsonHelper.FirstOrDefaultToJObject(sqlResult.Data.Tables[0]));
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,
                    "DWT:" + MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, ((int)ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }
        }
        #endregion

        #region 鲜 - 发单管理 - 生成波次单状态查询
        /// <summary>
        /// 鲜 - 发单管理 - 生成波次单状态查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetFreashPrBillWaveStatus(FreashPrBillWaveReq req)
        {
            var ret = new ReturnModel<DataTable>();
            try
            {
                // This follows the same shape as the wave list query: the first table is returned
                // as it is, and any exception becomes an ExMsg failure.
                var sqlResult = AbsFreashPrBillWaveDI.Create(req.MELROVANCustId).GetFreashPrBillWaveStatus(req);
                return CommonDealReturnModel.Success(ret, sqlResult.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,
                    "DWT:" + MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, ((int)ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 钱掌柜 - 有赞小票订单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertTicketResp> MPYouPiInsertTicketOrder(CommonOrderCmdReq req)
        {
            var ret = new ReturnModel<MaPrInsertTicketResp>();
            try
            {
                //拉取线上的订单
                var headerNew = new BusinessCallBackDI("GetMPYouPiTicketOrder").GetBossData4<CommonOrderCmdReq, MaTSalesTicketMasterExt>(req, req.MELROVANCustId, req.MELROVANBranchNo);
                // The order is fetched through BusinessCallBackDI for the request's customer and
                // branch. A null result is thrown as an exception, so the caller receives this
                // message as an ExMsg failure.
                if (headerNew == null) throw new Exception("未拉取到线上的订单数据");

                // UpFlag is set on the fetched header before it is handed to the insert builder
                // below, whatever value the remote side sent.
                headerNew.UpFlag = "0";
                // CheckReCall looks up this sheet number in ma_t_sales_ticket_master. A non-null
                // result stops the import with that result's own status number and message and an
                // empty SheetNo, before anything is deleted or written.
                var checkUpFlag = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(headerNew.SheetNo, "ma_t_sales_ticket_master");
                if (checkUpFlag != null) return CommonDealReturnModel.Fail(ret, checkUpFlag.StatusNo, checkUpFlag.Message, new MaPrInsertTicketResp() { SheetNo = ""});

                //生成本地小票
                var ticketDI = AbsTicketDI.Create(req.MELROVANCustId);
                // Statements are collected first and run together. The order is: delete the old
                // master, insert the new master, then, only when details exist, delete the old
                // details and insert one row per detail.
                var listSql = new List<TransResp>();
                listSql.Add(ticketDI.GetDeleteParms1(headerNew.SheetNo, "ma_t_sales_ticket_master"));
                listSql.Add(ticketDI.GetInsertSalesTicketMasterTransResp(headerNew));
                if (headerNew.Details != null && headerNew.Details.Count > 0)
                {
                    listSql.Add(ticketDI.GetDeleteParms1(headerNew.SheetNo, "ma_t_sales_ticket_detail"));
                    foreach (var header in headerNew.Details)
                    {
                        listSql.Add(ticketDI.GetInsertSalesTicketDetailTransResp(header));
                    }
                }
                // All collected statements run in this single call. If it throws,
                // MPYouPiInsertTicket below is never reached and the catch returns an ExMsg
                // failure.
                AbsFreashDI.Create(req.MELROVANCustId).ExecuteSqlStoreTrans(listSql);

                // On success the caller receives whatever MPYouPiInsertTicket returns for the
                // sheet number, which replaces the ret built above.
                ret = ticketDI.MPYouPiInsertTicket(headerNew.SheetNo);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,
                    "DWT:" + MethodInfo.GetCurrentMethod().Name, ex);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(ret,
                    ((int)ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }

            return ret;
        }

        #region 选择新品促销商品
        /// <summary>
        /// 选择新品促销商品
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> SearchNewPromoteItemList(SearchNewPromoteItemReq req)
        {
            #region 校验数据、初始值
            var ret = new ReturnModel<DataTable>();
            // A missing NewPromote is rejected with the melrovanPara status before any remote or
            // database call is made.
            if (req.NewPromote == null)
            {
                return CommonDealReturnModel.Fail(ret, ((int)ReturnStatusNo.melrovanPara).ToString(), "请求参数不存在", null);
            }
            #endregion

            try
            {
                // 搜索 线上在售商品
                var resp = JalvaRen.Middleware.Common.Component.Common.Imp.HttpHelper.PostHttp<KmmResult<List<string>>>(
                    JalvaRen.Middleware.Common.WebApi.BaseApi.RequestUrl._merchantassistantUrl + "/api/MerchantAssistantApi/MPYouPi/GetCustAllItemNosForOnSale"
                    , new { custId = req.MELROVANCustId, storeId = req.BranchNo }
                );

                // Item1 of the tuple is the call's success flag and Item2.data holds the on-sale
                // item numbers. A failed call, a null list or an empty list all end in a success
                // response with no data and the message 线上无上架商品.
                if (resp.Item1 && resp.Item2.data != null && resp.Item2.data.Count > 0)
                {
                    var absFreashDI = AbsFreashDI.Create(req.MELROVANCustId);
                    var sqlPars = new List<DbPars>();
                    // All three procedure parameters are sent as VarChar of size 100.
                    sqlPars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@BranchId", Value = req.BranchNo });
                    // The store id sent online is req.BranchNo, but @CustId here comes from
                    // req.erpCustomerId, not from MELROVANCustId. The two customer ids are not
                    // interchangeable.
                    sqlPars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@CustId", Value = req.erpCustomerId });
                    sqlPars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@NewPromote", Value = req.NewPromote });

                    var resultdata = absFreashDI.RunErpProcedureCommonFunc("ma_pr_get_ShoppingCar_list_NewPromote_weixin", sqlPars.ToArray(), "0");
                    // The procedure result is used only when it succeeded and holds exactly one
                    // table with at least one row. Anything else returns success with no data and
                    // the message erp无数据.
                    if (resultdata.Success && resultdata.Data != null && resultdata.Data.Tables?.Count == 1 && resultdata.Data.Tables[0].Rows.Count > 0)
                    {
                        // 搜索 ERP适用活动商品【交集】线上在售商品
                        var rows = resultdata.Data.Tables[0].Clone();
                        // Clone copies only the schema, so rows starts empty and receives only the
                        // rows imported below. index counts matching items, not table rows, so
                        // paging applies to the intersection.
                        var index = 0;
                        foreach (DataRow row in resultdata.Data.Tables[0].Rows)
                        {
                            // ItemId is trimmed before the lookup. Contains on the online list is
                            // an exact, case-sensitive string match, and a null ItemId matches
                            // only if the list holds a null.
                            var ItemId = row["ItemId"]?.ToString()?.Trim();
                            if (resp.Item2.data.Contains(ItemId))
                            {
                                index++;
                                // This keeps matches numbered size*(page-1)+1 through size*page.
                                // For example, with size 10 and page 2 it imports matches 11 to
                                // 20, yet the loop still scans every remaining row.
                                if (index > req.size * (req.page - 1) && index <= req.size * req.page)
                                {
                                    rows.ImportRow(row);
                                }
                            }
                        }
                        // Only the requested page of rows is returned; the total number of matches
                        // is not reported.
                        return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(ret, rows);
                    }
                    else
                    {
                        return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(ret, null, null, 0, "erp无数据");
                    }
                }
                else
                {
                    return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(ret, null, null, 0, "线上无上架商品");
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,
                    "DWT:" + MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, ((int)ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }
        }
        #endregion

        #region 获取主机信息和当前服务器地址
        /// <summary>
        /// 获取主机信息和当前服务器地址
        /// </summary>
        public ReturnModel<Object> GetCurrentPCinfo(BaseReq req)
        {
            // 获取pda服务端口ip
            var pdaRestfulConfig = JsonConvert.DeserializeObject<ReturnModel<JalvaRen.Middleware.Model.PDA.PdaRestfulConfig>>(new System.IO.StreamReader(new JalvaRen.Middleware.Business.PDA.Remote.PdaRestfulConfigRemote().GetPDAServiceIPAndPort()).ReadToEnd());
            // 获取pda本地ip
            var currentPCInfo = new JalvaRen.Middleware.Business.PDA.Utils.PDAServiceConfig().GetCurSysIP();
            // A null result or null Data from GetCurSysIP gives an empty string; otherwise the
            // local addresses are joined with commas.
            var ipAddress = string.Join(",", currentPCInfo?.Data ?? new List<string>()); 

            // ComputerName and UserName come from environment variables and are null when unset.
            // If the PDA config's Data is null, PdaServiceIpPort is just ":". This method has no
            // catch, so a failure reading or deserializing the config reaches the caller.
            return CommonDealReturnModel.Success(new ReturnModel<Object>(), new
            {
                ComputerName = Environment.GetEnvironmentVariable("ComputerName"),
                UserName = Environment.GetEnvironmentVariable("UserName"),
                IpAddress = ipAddress,
                PdaServiceIpPort = pdaRestfulConfig.Data?.Ip + ":" + pdaRestfulConfig.Data?.Port,
            });
        }
        #endregion

        #region 检查PC和监听器版本
        /// <summary>
        /// 检查PC和监听器版本
        /// </summary>
        public ReturnModel<string> CheckAppVersion(MaPrCheckAppVersion req, bool isWcfDuplex = true)
        {
            var ret = new ReturnModel<string>();
            // The version check runs only when the configured product code is "18". Any other
            // product returns success with an empty string and makes no database call.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code != "18")
            {
                return CommonDealReturnModel.Success(ret, "");
            }

            try
            {
                var sqlPars = new List<DbPars>();
                sqlPars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 100, ParameterName = "@app_version", Value = req.appVersion });
                // The ERP procedure receives the client's appVersion. A null procedure result
                // yields null here instead of throwing.
                var retData = AbsFreashDI.Create(req.MELROVANCustId).RunErpProcedureCommonFunc("ma_pr_check_appversion", sqlPars.ToArray(), "0")?.Data;

                if (retData != null && retData.Tables.Count >= 1 && retData.Tables[0].Rows?.Count >= 1)
                {
                    // A ret of "0" in the first row is treated as a rejection: the response fails
                    // with NoticeVerificationFailed, the procedure's msg as text, and this
                    // server's version code as data. Any other value, or no rows, falls through to
                    // success.
                    if (retData.Tables[0].Rows[0]["ret"].ToString() == "0")
                    {
                        string serverVersion = VersionHelper.Current.GetVersion()?.VersionCode;
                        return CommonDealReturnModel.Fail(ret, ((int)ReturnStatusNo.NoticeVerificationFailed).ToString(), retData.Tables[0].Rows[0]["msg"].ToString(), serverVersion);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,
                    "DWT:" + MethodInfo.GetCurrentMethod().Name, ex);
                // Errors are logged but reported as success with the exception message as text, so
                // an exception never yields a version failure.
                return CommonDealReturnModel.Success(ret, "", null, 0, ex.Message);
            }
            return CommonDealReturnModel.Success(ret, "");
        }
        #endregion

        #region 获取商品价格检查单表头
        /// <summary>
        /// 获取商品价格检查单表头
        /// </summary>
        public ReturnModel<System.Data.DataTable> GetPreCheckLists(PreStockCheckReq req)
        {
            var ret = new ReturnModel<System.Data.DataTable>();
            try
            {
                // Reads price-check sheet headers through AbsStockDI for the customer. Only the
                // first table is returned, and a result without tables ends in the catch.
                var sqlResult = AbsStockDI.Create(req.MELROVANCustId).GetPreCheckLists(req);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(ret, sqlResult.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error,
                    "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(ret,
                    ((int)JalvaRen.Middleware.REST.Util.ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }
        }
        #endregion

        #region 获取商品价格检查单子表
        /// <summary>
        /// 获取商品价格检查单子表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<System.Data.DataTable> GetPreCheckDetail(PreStockCheckReq req)
        {
            var ret = new ReturnModel<System.Data.DataTable>();
            try
            {
                // This works like the header query, but for the detail rows of a price-check
                // sheet.
                var sqlResult = AbsStockDI.Create(req.MELROVANCustId).GetPreCheckDetail(req);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(ret, sqlResult.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error,
                    "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(ret,
                    ((int)JalvaRen.Middleware.REST.Util.ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }
        }
        #endregion

        #region 上传商品价格检查单
        /// <summary>
        /// 上传商品价格检查单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertStocktakingResp> SavePreCheckDetail(SavePreStockCheckReq req)
        {
            var ret = new ReturnModel<MaPrInsertStocktakingResp>();
            try
            {
                // Null-conditional access means a null request or null master also ends in the
                // empty SheetNo failure rather than throwing.
                var sheetNo = req?.preStockCheckMaster?.SheetNo;
                if(string.IsNullOrWhiteSpace(sheetNo))
                {
                    return CommonDealReturnModel.Fail(ret, ((int)ReturnStatusNo.RequestParamsError).ToString(), "主表SheetNo不能为空");
                }
                var absStockDI = AbsStockDI.Create(req.MELROVANCustId);
                // Old master and detail rows for the sheet are deleted before the new master is
                // inserted, so uploading the same sheet again replaces it instead of adding
                // duplicates. Each step is a separate call on absStockDI.
                absStockDI.Delete1(sheetNo, "ma_t_pre_check_master");           //删除主表旧数据
                absStockDI.Delete1(sheetNo, "ma_t_pre_check_detail");           //删除子表旧数据
                absStockDI.InsertPreStockCheckMaster(req.preStockCheckMaster);  //插入主表数据
                // Details are optional. A null or empty list still saves the master and runs the
                // final procedure, leaving the sheet with no detail rows because the old ones were
                // already deleted.
                if(req.preStockCheckDetails != null && req.preStockCheckDetails.Count > 0)
                {
                    absStockDI.InsertPreStockCheckDetail(req.preStockCheckDetails); //插入子表数据
                }
                // The response comes straight from InsertPreStockCheck for the sheet number rather
                // than from CommonDealReturnModel.
                return absStockDI.InsertPreStockCheck(sheetNo);
            }
            catch (Exception ex)
            {
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error,
                    "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, ((int)ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }
        }
        #endregion

        #region 获取指定盘点单中的暂存商品货架清单
        /// <summary>
        /// 获取指定盘点单中的暂存商品货架清单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<System.Data.DataTable> GetPreCheckShelfList(PreStockCheckReq req)
        {
            var ret = new ReturnModel<System.Data.DataTable>();
            try
            {
                // Returns the first table of the shelf query for the requested sheet; any
                // exception becomes an ExMsg failure.
                var sqlResult = AbsStockDI.Create(req.MELROVANCustId).GetPreCheckShelfList(req);
                return CommonDealReturnModel.Success(ret, sqlResult.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error,
                    "DWT:" + MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, ((int)ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }
        }
        #endregion

        #region 商品价格检查--盘点过程中查询未盘货架列表
        /// <summary>
        /// 商品价格检查--盘点过程中查询未盘货架列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<System.Data.DataTable> GetPreCheckListsWhenStockTaking(PreStockCheckWhenStockTakingReq req)
        {
            var ret = new ReturnModel<System.Data.DataTable>();
            try
            {
                // Returns the first table of the not-yet-counted shelf query unchanged.
                var sqlResult = AbsStockDI.Create(req.MELROVANCustId).GetPreCheckListsWhenStockTaking(req);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(ret, sqlResult.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error,
                    "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(ret,
                    ((int)JalvaRen.Middleware.REST.Util.ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }
        }
        #endregion

        #region 商品价格检查--盘点过程中查询价格检查单详情
        /// <summary>
        /// 商品价格检查--盘点过程中查询价格检查单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetPreCheckDetailWhenStockTaking(PreStockCheckWhenStockTakingReq req)
        {
            var ret = new ReturnModel<object>();
            try
            {
                var sqlResult = AbsStockDI.Create(req.MELROVANCustId).GetPreCheckDetailWhenStockTaking(req);

                // The procedure must return at least two tables with a row in the second.
                // Otherwise the call fails with the melrovanPara status and the message 过程返回结果集异常.
                if (sqlResult == null || sqlResult?.Data?.Tables?.Count < 2 || !(sqlResult?.Data?.Tables[1]?.Rows?.Count > 0))
                    return CommonDealReturnModel.Fail(ret, ((int)ReturnStatusNo.melrovanPara).ToString(), "过程返回结果集异常");

                // The reply pairs the whole first table with the first cell of the second table's
                // first row, exposed as SheetNoNew.
                var row = new { 
                    Table = sqlResult?.Data?.Tables[0]
                    ,SheetNoNew =sqlResult?.Data?.Tables[1]?.Rows[0][0]
                };
                return CommonDealReturnModel.Success(ret, row);
            }
            catch (Exception ex)
            {
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error,
                    "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret,
                    ((int)ReturnStatusNo.ExMsg).ToString(), ex.Message);
            }
        }
        #endregion
    }
}
