/*
 * Adds request and response logging around LocalCommonBLL's member payment, card, refund and
 * promotion calls. Each method hides its base counterpart with new rather than overriding it, so
 * the logging runs only when the call goes through a LocalCommonBLLDebug-typed reference. The
 * Stream methods log the serialized request between separator lines, call the base method, read
 * the whole response into the log and rewind it to position 0 before returning it. GetNewPromotion
 * returns a model instead and writes one combined entry with request, response and elapsed seconds
 * after the base call.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Business.Data;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.Synchronize;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.WCF.Contract;
using JalvaRen.Middleware.Model.Data.Promotion;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    /// <summary>
    /// 本地 报错日志
    /// </summary>
    public partial class LocalCommonBLLDebug : LocalCommonBLL
    {
        /// <summary>
        /// 根据VipPayLst.SsPrVipPayCd 查询记录
        /// </summary>
        /// <returns></returns>
        public new Stream GetVipPayDetail(VipPayRequest req)
        {
            // Separator lines mark off each call in the shared Pda log; a null req serializes to
            // the text null rather than throwing.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "GetVipPayDetail  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "-----------------------------------------------------------");
            // The request is logged before this call, so if the base throws, the log holds the
            // request but no response entry.
            var result = base.GetVipPayDetail(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "-----------------------------------------------------------");
            // The StreamReader is left undisposed because disposing it would also close result.
            // ReadToEnd leaves result's position at its end.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "GetVipPayDetail  local ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "-----------------------------------------------------------");
            // Rewinding is required after the logging read, or the caller would get an empty body.
            // The stream must support seeking, otherwise Seek throws NotSupportedException.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }


        /// <summary>
        /// 消费记录同步
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream VipPayRecordSync(VipPayInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "VipPayRecordSync  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "-----------------------------------------------------------");
            // If the base returned null, the StreamReader constructor below would throw
            // ArgumentNullException, so no null stream reaches the caller.
            var result = base.VipPayRecordSync(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "-----------------------------------------------------------");
            // ReadToEnd buffers the entire response into one string before it is written, so large
            // sync responses are logged in full.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "VipPayRecordSync  local ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "-----------------------------------------------------------");
            // Without this rewind, callers of VipPayRecordSync would receive a stream already
            // positioned at its end.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// 获取扇区，密码（加密）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetSectorAndPwd(SectorAndPwdRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "GetSectorAndPwd  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "-----------------------------------------------------------");
            // req is passed to the base unchanged; this wrapper only adds the log entries around
            // the call.
            var result = base.GetSectorAndPwd(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "GetSectorAndPwd  local ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "-----------------------------------------------------------");
            // Same rewind as the other wrappers, needed because the response was just read for
            // logging.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// 获取退货商品列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetRefundGoodsLst(RefundGoodsRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "GetRefundGoodsLst  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "-----------------------------------------------------------");
            // The refund list comes straight from the base; its content and format are not checked
            // here.
            var result = base.GetRefundGoodsLst(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "GetRefundGoodsLst  local ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "-----------------------------------------------------------");
            // Put the position back to 0 so the refund list can be read again by the caller.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// 更新会员的openID
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream SsPrUpdateVipOpenid(SsPrUpdateVipOpenidRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "SsPrUpdateVipOpenid  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "-----------------------------------------------------------");
            // The openid update runs entirely in the base method; this layer neither retries nor
            // catches exceptions.
            var result = base.SsPrUpdateVipOpenid(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "SsPrUpdateVipOpenid  local ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "-----------------------------------------------------------");
            // Rewind so the caller sees the update result from its first byte.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// （新版店务通）取促销价
        /// </summary>
        /// <returns></returns>
        public new Stream GetPromotion(ItemPriceReq req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "新版店务通促销取价GetPromotion  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "-----------------------------------------------------------");
            // GetPromotion and GetSingleItemPromotion both take an ItemPriceReq but call different
            // base methods.
            var result = base.GetPromotion(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "GetPromotion  local ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "-----------------------------------------------------------");
            // Rewinding here keeps the promotion price response fully readable by the caller.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// （新版店务通）取单品促销价
        /// </summary>
        /// <returns></returns>
        public new Stream GetSingleItemPromotion(ItemPriceReq req)
        {
            // Entries here use the same label and text as GetPromotion, so in the log the
            // single-item calls appear under the GetPromotion name.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "GetPromotion  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "-----------------------------------------------------------");
            // This calls the single-item variant of the base promotion lookup.
            var result = base.GetSingleItemPromotion(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "GetPromotion  local ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPromotion:", "-----------------------------------------------------------");
            // As in GetPromotion, the stream is rewound after being read for the log.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 保存订单信息 ,
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream InserOrderAndCost(MaPrVipCostAndPayReq req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "InserOrderAndCost  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "-----------------------------------------------------------");
            // The order-and-payment request is forwarded as is; the base result stream is logged
            // and returned.
            var result = base.InserOrderAndCost(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "InserOrderAndCost  local ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "-----------------------------------------------------------");
            // Rewind so the saved order result is readable by the caller.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// （新版店务通）获取促销价
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new ReturnModel<PromotionModel> GetNewPromotion(ItemPriceReq2 req)
        {
            // Captured before the base call so the elapsed time below covers it.
            DateTime reqTime = DateTime.Now;
            // The request text is built now but written only after the base call returns; if the
            // base throws, nothing is logged.
            string strLog1 = "GetNewPromotion reqTime:" + reqTime.ToString() + ",req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req);

            // Unlike the other wrappers, this result is a model, so it can be serialized without
            // reading or rewinding a stream.
            ReturnModel<PromotionModel> result = base.GetNewPromotion(req);
            // Duration makes the negative difference positive; for example, a reqTime of
            // 10:00:00.000 and a now of 10:00:01.250 give -1.25 s, which becomes 1.25.
            TimeSpan endTimeGap = reqTime.Subtract(DateTime.Now).Duration();

            // DateTime.Now is read again here, so the logged response time can be slightly later
            // than the instant used for the gap.
            String strLog2 = "GetNewPromotion responseTime:" + DateTime.Now.ToString() + " TotalSeconds: " + endTimeGap.TotalSeconds.ToString() + ",\r\n response:" + Newtonsoft.Json.JsonConvert.SerializeObject(result);
            // Request and response go into a single entry, with no separator lines.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetNewPromotion:", strLog1 + "  \r\n " + strLog2);

            return result;
        }

        /// <summary>
        /// 获取会员卡余额
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetCardBalanch(GetCardbalanchReq req)
        {
            // The balance request is logged in full as JSON before the lookup.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "GetCardBalanch  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "-----------------------------------------------------------");
            // The card balance lookup and its error handling stay in the base method.
            var result = base.GetCardBalanch(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "GetCardBalanch  local ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "-----------------------------------------------------------");
            // Rewinding returns the balance stream to its start after the logging read.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
    }
}
