/*
 * Writes each request and its response body to the Pda log around calls to the same-named
 * LocalCommonBLL methods. Every method serializes its request with Json.NET, calls the base
 * method, reads the returned stream to its end for the log entry, and then seeks it back to
 * position 0. That rewind is what lets the caller still read the whole body. Most methods log a
 * request block before the call and a response block after it, each framed by dashed lines.
 * GetAppVersionStatus and the two print-setting methods instead time the call and write one
 * combined entry afterwards.
 */
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.Middleware.Business.PDA.Core;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using Newtonsoft.Json;
using System;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    public partial class LocalCommonBLLDebug : LocalCommonBLL
    {
        /// <summary>
        /// This is the timed variant. The request text is built before the call, but nothing is
        /// written until base.GetAppVersionStatus returns. If that call throws, the exception
        /// reaches the caller and no log entry exists for this request.
        /// </summary>
        public Stream GetAppVersionStatus(AppVersionStatusRequest req)
        {
           
            // The start stamp is taken before the request is serialized, so Json.NET serialization
            // time is counted in the reported TotalSeconds along with the base call.
            DateTime startDateTime = DateTime.Now;
            // The serialized request is held in startinfo so that the single entry written later
            // shows the request next to its response and timing.
            string startinfo = "GetAppVersionStatus reqTime:" + startDateTime.ToString() + ",req:" + JsonConvert.SerializeObject(req);
            Stream rv = base.GetAppVersionStatus(req);
            // Subtracting the later time from the earlier one gives a negative span, and
            // Duration() makes it positive. For example, a start of 10:00:00.000 and an end of
            // 10:00:01.250 give -1.25 s from Subtract, 1.25 s after Duration, and a logged
            // TotalSeconds of 1.25.
            TimeSpan ts = startDateTime.Subtract(DateTime.Now).Duration();
            // DateTime.Now is read again for responseTime, so it can be a little later than the
            // instant used for ts. The ReadToEnd at the end of this expression runs after ts is
            // fixed, so reading the body is not counted. ReadToEnd starts at the stream's current
            // position, so the logged body is complete only if the base method returns the stream
            // at its start. The StreamReader is deliberately not disposed, because disposing it
            // would close rv before the caller gets it.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppVersionStatus:", startinfo + "  \r\n GetAppVersionStatus responseTime:" + DateTime.Now.ToString() + 
                "TotalSeconds: " + ts.TotalSeconds.ToString() + ",\r\n response:" + new StreamReader(rv).ReadToEnd());
            // Reading for the log left the position at the end, and without this rewind the caller
            // would read an empty body. Seek needs a seekable stream; a non-seekable result from
            // the base method would throw NotSupportedException here, after the entry was already
            // written.
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This is the bracketed variant. Because the request block is written before the base
        /// call, a call that throws still leaves the request lines in the log, with no response
        /// block after them.
        /// </summary>
        public Stream UserOffline(UserLoginStatusRequest req)
        {
            // Each WriteText call is a separate entry under the category "PDA:UserOffline:". The
            // dashed lines only mark where the request block starts and ends.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UserOffline:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UserOffline:", "UserOffline  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UserOffline:", "-----------------------------------------------------------");
            Stream rv = base.UserOffline(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UserOffline:", "-----------------------------------------------------------");
            // This uses the same read-then-rewind pattern as GetAppVersionStatus. The reader
            // consumes rv to its end and is left undisposed so rv stays open for the Seek below.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UserOffline:", "UserOffline  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:UserOffline:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// No timing is recorded here or in the other bracketed methods; only request and response
        /// bodies are logged. The ApiAccessTokenRequest is serialized as a whole, so every public
        /// field of that DTO appears in the log.
        /// </summary>
        public Stream ForceUserOffline(ApiAccessTokenRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ForceUserOffline:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ForceUserOffline:", "ForceUserOffline  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ForceUserOffline:", "-----------------------------------------------------------");
            // The result is not checked before it is read. A null return would make the
            // StreamReader constructor throw ArgumentNullException, so no response block would be
            // written and the exception would propagate.
            Stream rv = base.ForceUserOffline(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ForceUserOffline:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ForceUserOffline:", "ForceUserOffline  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ForceUserOffline:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This forwards a UserOnlineStatusRequest1 to base.GetOnlineUserList. The whole returned
        /// list body is written to the log in one entry before the stream is rewound, so a large
        /// list produces an equally large entry.
        /// </summary>
        public Stream GetOnlineUserList(UserOnlineStatusRequest1 req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOnlineUserList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOnlineUserList:", "GetOnlineUserList  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOnlineUserList:", "-----------------------------------------------------------");
            Stream rv = base.GetOnlineUserList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOnlineUserList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOnlineUserList:", "GetOnlineUserList  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOnlineUserList:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This forwards a MiniProgramRequest to base.GetOrderInfoAndPayInfo with the same framing.
        /// The result body is logged in full and then rewound for the caller.
        /// </summary>
        public Stream GetOrderInfoAndPayInfo(MiniProgramRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "GetOrderInfoAndPayInfo  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "-----------------------------------------------------------");
            Stream rv = base.GetOrderInfoAndPayInfo(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "GetOrderInfoAndPayInfo  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This follows the same bracketed pattern. Here the request line writes "req " followed
        /// directly by the JSON, where the other methods write "req:", so log searches keyed on
        /// "req:" will not match this entry.
        /// </summary>
        public Stream GetPDAServiceIPAndPort(PDAServiceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "GetPDAServiceIPAndPort  local ,req "+ JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "-----------------------------------------------------------");
            Stream rv = base.GetPDAServiceIPAndPort(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "GetPDAServiceIPAndPort  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This calls base.GetPDAServiceIPAndPort2, not the unsuffixed method. Both take a
        /// PDAServiceRequest, but they log under distinct categories, so their entries can be told
        /// apart.
        /// </summary>
        public Stream GetPDAServiceIPAndPort2(PDAServiceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "GetPDAServiceIPAndPort2  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "-----------------------------------------------------------");
            Stream rv = base.GetPDAServiceIPAndPort2(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "GetPDAServiceIPAndPort2  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This forwards a SelfBuyBasicNecessaryInfoRequest to the base method. Its request line
        /// carries an extra "local ," before the JSON, as do the transfer and BegGoodsForm methods
        /// below.
        /// </summary>
        public Stream GetSelfBuyBasicNecessaryInfo(SelfBuyBasicNecessaryInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "GetSelfBuyBasicNecessaryInfo  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "-----------------------------------------------------------");
            Stream rv = base.GetSelfBuyBasicNecessaryInfo(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "GetSelfBuyBasicNecessaryInfo  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This handles the master list for transfer requests. It is paired with
        /// GetTransferRequestDetailList, which uses its own request type and log category.
        /// </summary>
        public Stream GetTransferRequestMasterList(TransferRequestMasterRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "GetTransferRequestMasterList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "-----------------------------------------------------------");
            Stream rv = base.GetTransferRequestMasterList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "GetTransferRequestMasterList  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This follows the same bracketed pattern as GetTransferRequestMasterList, but takes a
        /// TransferRequestDetailRequest and logs under its own category.
        /// </summary>
        public Stream GetTransferRequestDetailList(TransferRequestDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "GetTransferRequestDetailList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "-----------------------------------------------------------");
            Stream rv = base.GetTransferRequestDetailList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "GetTransferRequestDetailList  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// The request block is written before base.TransferRequestUpload runs, so the submitted
        /// payload is in the log even when the upload call throws. The result is logged only after
        /// the call completes.
        /// </summary>
        public Stream TransferRequestUpload(TransferRequestRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "TransferRequestUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "-----------------------------------------------------------");
            Stream rv = base.TransferRequestUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "TransferRequestUpload  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// GetBegGoodsFormMasterList and GetBegGoodsFormDetailList both take a BegGoodsFormRequest.
        /// Their log categories are the only way to tell in the log which of the two produced an
        /// entry.
        /// </summary>
        public Stream GetBegGoodsFormMasterList(BegGoodsFormRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "GetBegGoodsFormMasterList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "-----------------------------------------------------------");
            Stream rv = base.GetBegGoodsFormMasterList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "GetBegGoodsFormMasterList  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// The same request type as the master-list method is forwarded here to
        /// base.GetBegGoodsFormDetailList.
        /// </summary>
        public Stream GetBegGoodsFormDetailList(BegGoodsFormRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "GetBegGoodsFormDetailList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "-----------------------------------------------------------");
            Stream rv = base.GetBegGoodsFormDetailList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "GetBegGoodsFormDetailList  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This is timed like GetAppVersionStatus and writes one entry after the call. An exception
        /// from base.GetPrintSettingSelfBuy therefore leaves no trace of the request in the log.
        /// </summary>
        public Stream GetPrintSettingSelfBuy(PrintTmpSettingRequest req)
        {
            DateTime startDateTime = DateTime.Now;
            string startinfo = "GetPrintSettingSelfBuy reqTime:" + startDateTime.ToString() + ",req:" + JsonConvert.SerializeObject(req);            
            Stream rv = base.GetPrintSettingSelfBuy(req);
            // This uses the same absolute-span calculation as GetAppVersionStatus. A call that
            // takes 0.4 s is logged as TotalSeconds 0.4.
            TimeSpan ts = startDateTime.Subtract(DateTime.Now).Duration();
            // The response body is read as the last part of this string. The log write therefore
            // happens only after the whole stream has been consumed, and the Seek below restores
            // it.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingSelfBuy:", startinfo + "  \r\n GetPrintSettingSelfBuy responseTime:" + DateTime.Now.ToString()+
                "TotalSeconds: " + ts.TotalSeconds.ToString() + ",\r\n response:" + new StreamReader(rv).ReadToEnd());
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This takes the same PrintTmpSettingRequest type as GetPrintSettingSelfBuy and follows
        /// the same timed pattern. It calls base.GetPrintSettingLingShouKaiDan and logs under its
        /// own category.
        /// </summary>
        public Stream GetPrintSettingLingShouKaiDan(PrintTmpSettingRequest req)
        {
            DateTime startDateTime = DateTime.Now;
            string startinfo = "GetPrintSettingLingShouKaiDan reqTime:" + startDateTime.ToString() + ",req:" + JsonConvert.SerializeObject(req);
            Stream rv = base.GetPrintSettingLingShouKaiDan(req);
            TimeSpan ts = startDateTime.Subtract(DateTime.Now).Duration();
            // The request, response time, elapsed seconds and response body are built into one
            // string, so they land in a single log entry. This line puts a space before
            // "TotalSeconds:", unlike the SelfBuy version.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingLingShouKaiDan:", startinfo + "  \r\n GetPrintSettingLingShouKaiDan responseTime:" + DateTime.Now.ToString() +" TotalSeconds: " + ts.TotalSeconds.ToString() + ",\r\n response:" + new StreamReader(rv).ReadToEnd());
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
        /// <summary>
        /// This is the bracketed variant for a BitCustPriceRequest. The request is logged before
        /// the call to base.GetCustPriceListForMeltaZo, and the price list body is logged after it
        /// and then rewound for the caller.
        /// </summary>
        public Stream GetCustPriceListForMeltaZo(BitCustPriceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCustPriceListForMeltaZo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCustPriceListForMeltaZo:", "GetCustPriceListForMeltaZo  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCustPriceListForMeltaZo:", "-----------------------------------------------------------");
            Stream rv = base.GetCustPriceListForMeltaZo(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCustPriceListForMeltaZo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCustPriceListForMeltaZo:", "GetCustPriceListForMeltaZo  local ,response:" + new StreamReader(rv).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCustPriceListForMeltaZo:", "-----------------------------------------------------------");
            rv.Seek(0, SeekOrigin.Begin);
            return rv;
        }
    }
}
