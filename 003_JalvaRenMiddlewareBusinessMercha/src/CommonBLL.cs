/*
 * Business-layer entry points for the merchant assistant, reached through the shared instance
 * exposed by Instance. Most methods pass the request DTO straight to a data-interface singleton's
 * GetBossData, or to an object built by a factory's Create, and hand back its ReturnModel
 * unchanged. A few check their input or the configuration first: the access token, the IMEI, the
 * app version, the product code and customer number. Every method turns an exception into a logged
 * failure with status "-9" and the exception text. MaPrInsertTicket also uses a per-sheet lock
 * object from LockHelper and a 3-second stamp, so saves of one sheet run one at a time and quick
 * repeats are refused.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.MerchantAssistant.DeviceInfoDI;
using System.Reflection;
using JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Data.MerchantAssistant.TicketDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using DataTable = System.Data.DataTable;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    public partial class CommonBLL
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance creates the
        /// object, and later reads reuse that same object.
        /// </summary>
        private static CommonBLL instanse;
        public static CommonBLL Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new CommonBLL();
                }
                return instanse;
            }
        }



        #region 验证AccessToken

        /// <summary>
        /// A blank or whitespace-only AccessToken fails before any remote call is made; otherwise
        /// the model from AccessTokenValidateDI is returned as-is.
        /// </summary>
        public ReturnModel<object> ValidateAccessToken(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq req)
        {
            ReturnModel<object> returnModel = new ReturnModel<object>();
            if (string.IsNullOrWhiteSpace(req.AccessToken))
            {
                // "-9" is the failure status string used by every failure path in this class.
                return CommonDealReturnModel.Fail(returnModel, (-9).ToString(), $"AccessToken不能为空");
            }
            try
            {
                return AccessTokenValidateDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AuthorityVerificationReq, object>(req);
            }
            catch (Exception ex)
            {
                // The log tag is "DWT:" plus the running method's name read through reflection,
                // for example "DWT:ValidateAccessToken", so each entry names the method that
                // threw.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message);
            }
        }

        #endregion

        #region 获取AccessToken

        /// <summary>
        /// Unlike ValidateAccessToken, no field is checked here; the request goes straight to
        /// AccessTokenDI.
        /// </summary>
        public ReturnModel<object> GetAccessToken(AccessTokenReq req)
        {
            ReturnModel<object> returnModel = new ReturnModel<object>();
            try
            {
                return JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest.AccessTokenDI.AccessTokenDI.Instance.GetBossData<AccessTokenReq, object>(req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message);
            }
        }

        #endregion

        #region 获取设备编号
        /// <summary>
        /// The IMEI check sits inside the try, so a null req ends up in the catch as a "-9" failure
        /// instead of escaping.
        /// </summary>
        public ReturnModel<MaDeviceImeiResp> MaPrGetMachineCode(GetMachineCodeReq req)
        {
            ReturnModel<MaDeviceImeiResp> returnModel = new ReturnModel<MaDeviceImeiResp>();
            try
            {
                if (string.IsNullOrWhiteSpace(req.Imei))
                {
                    return CommonDealReturnModel.Fail(returnModel, (-9).ToString(), "获取设备编号时，imei不能为空");
                }
                // The request is passed to AbsDeviceInfoDI.Create, which returns the object whose
                // GetMachineCode supplies the result.
                return AbsDeviceInfoDI.Create(req).GetMachineCode();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message);
            }
        }
        #endregion
        #region 版本升级状态： 无、可选升级、强制升级
        /// <summary>
        /// The current version must pass CheckAppVersion before the status lookup runs. If it does
        /// not, the model from that check is returned, but its status is forced to "-9" whatever
        /// code the check set.
        /// </summary>
        public ReturnModel<string> GetAppVersionStatus(AppVersionStatusReq req)
        {

            try
            {
                var checkReturn = CheckAppVersion(new MaPrCheckAppVersion { appVersion = req.CurrVersion }, false);
                if (!checkReturn.Success)
                {
                    checkReturn.StatusNo = (-9).ToString();
                    return checkReturn;
                }
                // The flag is written onto the caller's request object, so the caller still sees
                // isMidToApi as "1" after this returns.
                req.isMidToApi = "1";
                return AppVersionStatusDI.Instance.GetBossData<AppVersionStatusReq, string>(req);
            }
            catch (Exception ex)
            {
                var returnModel = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message);
            }
        }
        #endregion

        #region 用户下线
        /// <summary>
        /// Forwards the request unchanged to UserOfflineDI; ForceUserOffline below does the same
        /// through ForceUserOfflineDI.
        /// </summary>
        public ReturnModel<string> UserOffline(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.UserOfflineReq req)
        {
            try
            {
                return UserOfflineDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.UserOfflineReq, string>(req);
            }
            catch (Exception ex)
            {
                var returnnModel = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnnModel, (-9).ToString(), ex.Message);
            }
        }
        #endregion
        #region 强制用户下线
        public ReturnModel<string> ForceUserOffline(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.ForceUserOfflineReq req)
        {
            try
            {
                return ForceUserOfflineDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.ForceUserOfflineReq, string>(req);
            }
            catch (Exception ex)
            {
                var returnnModel = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnnModel, (-9).ToString(), ex.Message);
            }
        }
        #endregion



        #region 获取扇区和密码
        /// <summary>
        /// Pure pass-through to SectorAndPwdDI; in the catch the failure model is built inline
        /// because no model exists before the try.
        /// </summary>
        public ReturnModel<SectorAndPwdResp> GetSectorAndPwd(SectorAndPwdReq req)
        {
            try
            {
                return SectorAndPwdDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO.SectorAndPwdReq, SectorAndPwdResp>(req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(new ReturnModel<SectorAndPwdResp>(), (-9).ToString(), ex.Message);
            }
        }

        #endregion

        #region 水牌打印设置
        public ReturnModel<PrintSettingResp> GetPrintSetting(PrintSettingReq req)
        {
            try
            {
                return PrintSettingDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO.PrintSettingReq, PrintSettingResp>(req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(new ReturnModel<PrintSettingResp>(), (-9).ToString(), ex.Message);
            }
        }

        #endregion

        #region 扫码支付道统收款-打印设置-获取收款账号

        /// <summary>
        /// Forwards to PayAccountDI and returns the receiving-account data it yields, typed as
        /// PayAccountSetPostDataResp.
        /// </summary>
        public ReturnModel<PayAccountSetPostDataResp> GetPayAccount(JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO.PayAccountReq req)
        {
            try
            {
                return PayAccountDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO.PayAccountReq, PayAccountSetPostDataResp>(req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(new ReturnModel<PayAccountSetPostDataResp>(), (-9).ToString(), ex.Message);
            }
        }
        #endregion

        #region 获取印花列表
        /// <summary>
        /// The list and detail lookups share AttachmentReq but use different DI singletons and
        /// payload types: a List of attachment here, a single attachment in GetAttachmentDetail.
        /// </summary>
        public ReturnModel<List<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.attachment>> GetAttachmentList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req)
        {
            try
            {
                return GetAttachmentListDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq, List<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.attachment>>(req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(new ReturnModel<List<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.attachment>>(), (-9).ToString(), ex.Message);
            }
        }

        #endregion

        #region 获取印花详情
        public ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.attachment> GetAttachmentDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req)
        {
            try
            {
                return GetAttachmentDetailDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq, JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.attachment>(req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(new ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.attachment>(), (-9).ToString(), ex.Message);
            }
        }

        #endregion
        #region 删除印花
        /// <summary>
        /// A bool payload comes back from DeleteAttachmentDI. On an exception, ret is failed
        /// without setting any data.
        /// </summary>
        public ReturnModel<bool> DeleteAttachment(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req)
        {
            var ret = new ReturnModel<bool>();
            try
            {
                return DeleteAttachmentDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq, bool>(req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, (-9).ToString(), ex.Message);
            }
        }
        #endregion
        #region 编辑印花
        /// <summary>
        /// On an exception, -1 goes in as the fourth argument to Fail, the slot MaPrInsertTicket
        /// uses for response data, so callers see -1 next to the "-9" status.
        /// </summary>
        public ReturnModel<int> EditAttachment(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq req)
        {
            var ret = new ReturnModel<int>();
            try
            {
                return EditAttachmentDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.AttachmentReq, int>(req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, (-9).ToString(), ex.Message, -1);
            }
        }
        #endregion

        #region 检测授权状态
        /// <summary>
        /// The customer number is compared only when the configured product code is not "15". For
        /// example, with product "15" any CustId passes through. With product "10", ClientCode
        /// "A001" and CustId "A002", the request fails before CheckGrantStateDI is called.
        /// </summary>
        public ReturnModel<object> CheckGrantState(AccessTokenReq req)
        {
            ReturnModel<object> returnModel = new ReturnModel<object>();
            try
            {
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code != "15" &&  SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode != req.CustId)
                {
                    return CommonDealReturnModel.Fail(returnModel, (-9).ToString(), $"直连请求的助手与当前请求的商户编号不一致");
                }

                // If GetBossData throws, returnModel is still the empty model created above, and
                // that model is what the catch marks as failed.
                returnModel = CheckGrantStateDI.Instance.GetBossData<AccessTokenReq, object>(req);
                return returnModel;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message);
            }
        }

        #endregion

        #region 获取条码打印信息
        /// <summary>
        /// Forwards to BarcodeInfoDI; the barcode print data comes back as a string payload.
        /// </summary>
        public ReturnModel<string> GetBarcodeInfo(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetBarcodeInfoReq req)
        {
            try
            {
                return BarcodeInfoDI.Instance.GetBossData<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetBarcodeInfoReq, string>(req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(new ReturnModel<string>(), (-9).ToString(), ex.Message);
            }
        }

        #endregion
        #region 手工单：获取商品
        /// <summary>
        /// The first call uses the caller's QueryCount. When its status is "-9", the query runs
        /// once more with QueryCount set to 100. Whatever the final call returns is wrapped as
        /// success, carrying the first table, or null when the result or its data set is null.
        /// </summary>
        public ReturnModel<DataTable> MaPrGetItemList(MaPrGetItemListReq req)
        {
            ReturnModel<DataTable> ret = new ReturnModel<DataTable>();
            try
            {
                var dsResult = AbsItemDI.Create(req.MELROVANCustId).GetSeldaRoItemList(req.ItemNo, req.RowVersion, req.QueryCount, req.BranchNo);
                if(dsResult.StatusNo == (-9).ToString())//表更新后，返回大表了，需要分页查询
                {
                    // QueryCount is overwritten on the caller's request, so the retry and the
                    // caller both see 100.
                    req.QueryCount = 100;
                    dsResult = AbsItemDI.Create(req.MELROVANCustId).GetSeldaRoItemList(req.ItemNo, req.RowVersion, req.QueryCount, req.BranchNo);
                }
                // Tables[0] throws when the data set has no tables; the catch then reports it as a
                // "-9" failure.
                return CommonDealReturnModel.Success<DataTable>(ret, dsResult?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, (-9).ToString(), ex.Message);
            }
        }
        #endregion

        #region 手工单：获取销售单头
        /// <summary>
        /// The date range, operator, customer and pay status filters go to GetSalesList together.
        /// As in MaPrGetItemList, the first table is returned as success, or null when nothing came
        /// back.
        /// </summary>
        public ReturnModel<DataTable> MaPrGetSalesList(MaPrGetSalesListReq req)
        {
            ReturnModel<DataTable> ret = new ReturnModel<DataTable>();
            try
            {
                var dsResult = AbsSalesDI.Create(req.MELROVANCustId).GetSalesList(req.BeginDate, req.EndDate, req.OperId, req.CustNo, req.PayStatus);
                return CommonDealReturnModel.Success<DataTable>(ret, dsResult?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, (-9).ToString(), ex.Message);
            }
        }
        #endregion
        #region 手工单：保存水牌
        /// <summary>
        /// Saves one ticket, master row and any detail rows, then finalizes it with InsertTicket.
        /// The lock object is keyed by SheetNo, so saves of different sheets do not block each
        /// other.
        /// </summary>
        public ReturnModel<MaPrInsertTicketResp> MaPrInsertTicket(MaPrInsertTicketReq req)
        {
            var ret = new ReturnModel<MaPrInsertTicketResp>();
            //同一时间，只能保存一个单据,否则，会提醒，3s内不能重复保存
            var lockobj = LockHelper.GetLock(req.Master.SheetNo);
            // Monitor.Enter runs outside the try, so any exception from here up to the try skips
            // the finally. Only code inside the try gets the log-and-fail handling and the release
            // in finally.
            Monitor.Enter(lockobj);
            // ExpireDate marks a save of this sheet started less than 3 s ago. A caller that finds
            // a stamp that has not yet passed gets the "-9" failure and no data is written.
            if (lockobj.ExpireDate != null && lockobj.ExpireDate >= DateTime.Now)
            {
                // This early return is outside the try, so the lock must be released here; the
                // finally only covers the code below.
                Monitor.Exit(lockobj);
                return CommonDealReturnModel.Fail(ret, (-9).ToString(), "3s内不能重复保存");
            }
            // The stamp is set before any data work and while the monitor is held. Example: a save
            // starts at t=0 and sets expiry t=3. A second save of the same sheet waits on the
            // monitor, enters at t=1.2 and is refused. One entering at t=3.5 proceeds.
            lockobj.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                // CheckReCall reports a reason not to save this sheet, judged against
                // ma_t_sales_ticket_master. When it returns a model, its status and message are
                // passed back with its Data as SheetNo, and no rows are touched.
                var upFlagRes = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_sales_ticket_master");
                if (upFlagRes != null)
                {
                    return CommonDealReturnModel.Fail(ret, upFlagRes.StatusNo, upFlagRes.Message, new MaPrInsertTicketResp { SheetNo = upFlagRes.Data });
                }

                var absDI = AbsTicketDI.Create(req.MELROVANCustId);
                // The master row for this SheetNo is deleted before the insert, so saving the same
                // sheet again replaces it rather than adding a second one.
                absDI.Delete1(req.Master.SheetNo, "ma_t_sales_ticket_master");
                absDI.InsertSalesTicketMaster(req.Master);
                // Detail rows are deleted and rewritten only when the request carries details.
                // With a null or empty Detail, the sheet's existing detail rows are left as they
                // are.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    absDI.Delete1(req.Master.SheetNo, "ma_t_sales_ticket_detail");
                    foreach (var item in req.Detail)
                    {
                        absDI.InsertSalesTicketDetail(item);
                    }
                }
                // The result of InsertTicket becomes the method's result; a failure it reports is
                // returned as it is, not turned into an exception.
                ret = absDI.InsertTicket(req.Master.SheetNo);
                return ret;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // An exception in any of the delete or insert steps stops the remaining steps, and
                // rows already written stay written.
                return CommonDealReturnModel.Fail(ret, (-9).ToString(), ex.Message);
            }
            finally
            {
                // The stamp is left set, so a repeat save of this sheet within the 3 s is refused.
                Monitor.Exit(lockobj);
            }
        }
        #endregion
    }
}
