/*
 * Debug subclass of RemoteCommonBLL that wraps member payment, print template, refund, promotion
 * and card balance calls with logging, each tagged AllowLogType.Pda. Most methods follow the same
 * sequence: log the request as JSON between separator lines, call the inherited implementation,
 * read the whole response stream into the log, then rewind the stream so the caller can read it
 * from the start. The methods are declared with new rather than override, so they run only when
 * the caller holds a RemoteCommonBLLDebug reference. A call made through a RemoteCommonBLL
 * reference reaches the base method without any logging.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using Newtonsoft.Json;
using System.IO;
using System.Text;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    /// <summary>
    /// RemoteCommonBLL Debug
    /// </summary>
    public partial class RemoteCommonBLLDebug : RemoteCommonBLL
    {
        /// <summary>
        /// 条码打单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetPrintSettingScanQRBuy(PrintTmpSettingRequest req)
        {
            // The separator lines before and after each entry mark off one call's request or
            // response block in the shared log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingScanQRBuy:", "-----------------------------------------------------------");
            // Newtonsoft serializes a null request as the text "null", so logging does not throw
            // on a null req. Whether the base call accepts null depends on the base
            // implementation.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingScanQRBuy:", "GetPrintSettingScanQRBuy  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingScanQRBuy:", "-----------------------------------------------------------");

            // The returned stream is the same object that is later handed to the caller, so
            // anything read from it here has to be undone before returning.
            Stream stream = base.GetPrintSettingScanQRBuy(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingScanQRBuy:", "-----------------------------------------------------------");
            // ReadToEnd moves the stream position to the end. The StreamReader is not disposed
            // because disposing it would also close the stream that is about to be returned.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingScanQRBuy:", "GetPrintSettingScanQRBuy  remote ,response:" + new StreamReader(stream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingScanQRBuy:", "-----------------------------------------------------------");

            // The rewind resets the stream so the caller can read the full body. It needs a
            // seekable stream; a non-seekable one would throw NotSupportedException here, after
            // the response has already been logged.
            stream.Seek(0, SeekOrigin.Begin);
            // The caller receives the rewound stream and owns it from this point on.
            return stream;

        }



        /// <summary>
        /// 零售开单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetPrintSettingLingShouKaiDan(PrintTmpSettingRequest req)
        {
            // The retail order print settings call uses the same request type,
            // PrintTmpSettingRequest, as GetPrintSettingScanQRBuy, and logs it the same way under
            // its own tag.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingLingShouKaiDan:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingLingShouKaiDan:", "GetPrintSettingLingShouKaiDan  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingLingShouKaiDan:", "-----------------------------------------------------------");

            // The base method produces the response. This wrapper only observes it and does not
            // change the content.
            Stream stream = base.GetPrintSettingLingShouKaiDan(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingLingShouKaiDan:", "-----------------------------------------------------------");
            // The full response body is written to the log, so large template payloads appear in
            // the log in full.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingLingShouKaiDan:", "GetPrintSettingLingShouKaiDan  remote ,response:" + new StreamReader(stream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingLingShouKaiDan:", "-----------------------------------------------------------");

            // Without this seek, the caller would read an empty body because the logging read left
            // the position at the end.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }



        /// <summary>
        /// 获取会员支付记录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetVipPayDetail(VipPayRequest req)
        {

            // The member payment detail request is serialized in full, so every field of
            // VipPayRequest appears in the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "GetVipPayDetail  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "-----------------------------------------------------------");

            Stream stream = base.GetVipPayDetail(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "-----------------------------------------------------------");
            // Reading to the end here makes the logged text match exactly what the caller will
            // read after the rewind.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "GetVipPayDetail  remote ,response:" + new StreamReader(stream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipPayDetail:", "-----------------------------------------------------------");

            // The stream is rewound only after logging, so a failure inside the base call throws
            // before any response lines are written.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }


        /// <summary>
        /// 同步会员支付明细
        /// </summary>
        /// <returns></returns>
        public new Stream VipPayRecordSync(VipPayInfoRequest req)
        {
            // The sync request (VipPayInfoRequest) is logged before the call, so it is recorded
            // even if the base call then throws.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "VipPayRecordSync  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "-----------------------------------------------------------");

            Stream stream = base.VipPayRecordSync(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "-----------------------------------------------------------");
            // The response is read and logged the same way as the other wrappers before the stream
            // is rewound.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "VipPayRecordSync  remote ,response:" + new StreamReader(stream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipPayRecordSync:", "-----------------------------------------------------------");

            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        /// <summary>
        /// 获取外接设备接口的信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetSectorAndPwd(SectorAndPwdRequest req)
        {
            // Unlike the response, the request for this call is still logged in full as JSON.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "GetSectorAndPwd  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "-----------------------------------------------------------");

            Stream stream = base.GetSectorAndPwd(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "-----------------------------------------------------------");
            // The response body is not read or logged here; a fixed "[hidden]" text replaces it,
            // so the stream position is left where the base call put it.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "GetSectorAndPwd  remote ,response: [hidden]");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSectorAndPwd:", "-----------------------------------------------------------");

            // The seek runs even though nothing was read, so the caller always starts at position
            // 0 whatever position the base call returned with.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }


        /// <summary>
        /// 稽核退货
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetRefundGoodsLst(RefundGoodsRequest req)
        {
            // The refund goods list request is logged with the same pattern and tag style as the
            // other methods.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "GetRefundGoodsLst  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "-----------------------------------------------------------");

            Stream stream = base.GetRefundGoodsLst(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "-----------------------------------------------------------");
            // The whole refund list response is buffered into a string just for logging, on top of
            // whatever buffering the stream already holds.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "GetRefundGoodsLst  remote ,response:" + new StreamReader(stream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRefundGoodsLst:", "-----------------------------------------------------------");

            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }


        /// <summary>
        /// 更新会员Openid
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream SsPrUpdateVipOpenid(SsPrUpdateVipOpenidRequest req)
        {
            // The request for updating a member openid is logged as JSON before the base call
            // runs.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "SsPrUpdateVipOpenid  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "-----------------------------------------------------------");

            Stream stream = base.SsPrUpdateVipOpenid(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "-----------------------------------------------------------");
            // The response from the openid update is logged in full before the stream is rewound
            // for the caller.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "SsPrUpdateVipOpenid  remote ,response:" + new StreamReader(stream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrUpdateVipOpenid:", "-----------------------------------------------------------");

            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }



        /// <summary>
        /// This method has no XML doc comment. It logs under the GetItemSalePromotion tag but gets
        /// its stream from GetPromotion rather than from base.GetItemSalePromotion.
        /// </summary>
        public new Stream GetItemSalePromotion(ItemPriceReq req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSalePromotion:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSalePromotion:", "GetItemSalePromotion  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSalePromotion:", "-----------------------------------------------------------");

            // GetPromotion is called without base, so normal member lookup decides which
            // GetPromotion runs. Its result is then treated like the other responses: read for the
            // log, then rewound.
            Stream stream = GetPromotion(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSalePromotion:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSalePromotion:", "GetItemSalePromotion  remote ,response:" + new StreamReader(stream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSalePromotion:", "-----------------------------------------------------------");

            // As in the other wrappers, the rewind assumes the stream returned by GetPromotion
            // supports seeking.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        /// <summary>
        /// 插入订单、插入会员支付
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream InserOrderAndCost(MaPrVipCostAndPayReq req)
        {
            // The combined order and member payment request, MaPrVipCostAndPayReq, is logged in
            // full before it is inserted.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "InserOrderAndCost  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "-----------------------------------------------------------");

            Stream stream = base.InserOrderAndCost(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "-----------------------------------------------------------");
            // Logging the response here records the result of the insert, whichever way it turned
            // out, before the caller sees it.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "InserOrderAndCost  remote ,response:" + new StreamReader(stream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InserOrderAndCost:", "-----------------------------------------------------------");

            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        /// <summary>
        /// 促销信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetNewPromotion(ItemPriceReq2 req)
        {
            // This method logs only a single request line and a single response line, without the
            // separator lines the other methods use.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetNewPromotion:", "GetNewPromotion  remote ,req:" + JsonConvert.SerializeObject(req));
            // Unlike the other methods, the base result is serialized to JSON text with JsonHelper
            // instead of being read as a stream. That text is both logged and returned, so what is
            // logged is exactly what the caller receives.
            string userHis = JsonHelper.JsonConvertSerialize(base.GetNewPromotion(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetNewPromotion:", "GetNewPromotion  remote ,response:" + userHis);

            // A new MemoryStream over the UTF-8 bytes starts at position 0, so no seek is needed
            // before returning it.
            return new MemoryStream(Encoding.UTF8.GetBytes(userHis));
        }

        /// <summary>
        /// 查询会员余额
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetCardBalanch(GetCardbalanchReq req)
        {
            // The card balance request (GetCardbalanchReq) is logged as JSON in the same way as
            // the other calls.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "GetCardBalanch  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "-----------------------------------------------------------");

            Stream stream = base.GetCardBalanch(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "-----------------------------------------------------------");
            // The balance response is logged in full, so balance values appear in plain text in
            // the PDA log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "GetCardBalanch  remote ,response:" + new StreamReader(stream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCardBalanch:", "-----------------------------------------------------------");

            // Rewinding here hands the caller a stream positioned at the first byte of the balance
            // response.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

    }
}
