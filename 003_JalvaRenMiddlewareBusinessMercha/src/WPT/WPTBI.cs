/*
 * Updates the status of a 微平台 order in two places: first the remote service through
 * HttpRequest.WPTDI, then the local store through WPTDI. A status of "1" is accepted only when the
 * order already exists locally. If the remote side answers "0502" with an OnlineStatus in its
 * extra info, the local order takes that status and the call still reports success. Any other
 * remote failure is thrown and turned into the error result by DBHelper.
 */
using JalvaRen.Middleware.Business.Data;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using HttpRequest = JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using WPTDI = JalvaRen.Middleware.Data.MerchantAssistant.WPTDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.WPT
{
    /// <summary>
    /// 微平台
    /// </summary>
    public class WPTBI:AccessTokenBaseBLL
    {
        //写方法要分为远程和Local两边
        public ReturnModel<object> UpdateWPTOrderStatus(UpdateWPTOrderStatusReq req)
        {
            var result = new ReturnModel<object>() { Data = new object() };
            try
            {
                if (req.Status == "1" && !WPTDI.AbsWPTDI.Create(req.MELROVANCustId).CheckWPTOrderExist(req))
                {
                    return CommonDealReturnModel.Fail(result, (-9).ToString(), "微平台订单还未推送成功，可以尝试重启微平台助手");
                }

                var dic = new Dictionary<string, string>();
                dic.Add("status", req.Status);
                // The payload sends the status twice: as a field, and inside extInfo as a "status"
                // entry.
                var req1 = new { req.CustId, req.SheetNo, req.Status, extInfo = dic };
                var resp = HttpRequest.WPTDI.Instance.UpdateWPTOrderStatus<object>(req1);

                // extInfo is serialised once, so it can be searched as text and then read back
                // into the typed responses below.
                string extInfoStr = null;
                if (resp?.extInfo != null)
                {
                    extInfoStr = JsonHelper.JsonConvertSerialize(resp?.extInfo);
                }

                if (!resp.IsOk)
                {
                    // The local record is set to the remote OnlineStatus rather than the requested
                    // one, and that status is what the success data returns.
                    if (resp?.code == "0502" && extInfoStr?.Contains("OnlineStatus")==true) //订单已被领取
                    {
                        req.Status = JsonHelper.JsonConvertDeserialize<UpdateWPTOrderStatus_Resp2>(extInfoStr)?.OnlineStatus;
                        WPTDI.AbsWPTDI.Create(req.MELROVANCustId).UpdateWPTOrderStatus(req);

                        return result.SuccessResult1().SuccessResult2(new { Status = req.Status }).SuccessResult3("成功").SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5(ReturnCodeTypes.Success);
                    }
                }

                // A reply can be IsOk and still carry a code other than "0000". That case also
                // falls through to the throw.
                if (resp.IsOk && resp.code == "0000")
                {
                    // For status "13", the refund details returned in extInfo are attached to the
                    // request before the local update, so they are stored with it.
                    if (req.Status == "13")//部分取消
                    {
                        req.extInfo = JsonHelper.JsonConvertDeserialize<WPTPartRefundOrderResp>(extInfoStr);
                    }

                    WPTDI.AbsWPTDI.Create(req.MELROVANCustId).UpdateWPTOrderStatus(req);

                    return result.SuccessResult1().SuccessResult2(new { Status = req.Status }).SuccessResult3("成功").SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5(ReturnCodeTypes.Success);
                }
                else
                {
                    throw new Exception(resp.msg);
                }
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
