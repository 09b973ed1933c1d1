/*
 * Wraps fourteen remote calls of the base business class with request and response tracing in the
 * Pda log. Each method writes a dashed separator, the request serialized to JSON with Newtonsoft
 * and a second separator, then passes the same request to the base member and keeps the Stream it
 * returns. It reads that stream to the end as text for a second framed entry, rewinds it to the
 * start and returns it, so the caller still gets the whole payload after the logging read. The
 * methods share no state beyond the static LogWriter.Current they all write through.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using Newtonsoft.Json;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    public partial class RemoteCommonBLLDebug:RemoteCommonBLL
    {
        /// <summary>
        /// Sets the pattern every method below repeats: log the request, call the base, log the
        /// response text, rewind, return. The base result must be a non-null stream that supports
        /// seeking. A null result makes the StreamReader constructor throw ArgumentNullException,
        /// and a stream that cannot seek makes the rewind throw NotSupportedException, after the
        /// response text has already been read.
        /// </summary>
        public Stream GetSysConfigById(JalvaRenTSysConfigRequest req)
        {
            // Every method writes the same dashed separator, so the second argument, the method
            // name after a PDA prefix, is the only thing that tells one method's entries from
            // another's in the Pda log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSysConfigById:", "-----------------------------------------------------------");
            // Json.NET serializes a null request as the text null, so the log line is still
            // written before the null reaches the base call.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSysConfigById:", "GetSysConfigById  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSysConfigById:", "-----------------------------------------------------------");

            // The request lines are written before this call. If the base throws, the exception
            // propagates out of this method, and the log shows the request block with no response
            // block after it.
            Stream response = base.GetSysConfigById(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSysConfigById:", "-----------------------------------------------------------");
            // ReadToEnd starts at the stream's current position and leaves the position at or past
            // the end. The reader is never disposed on purpose, because disposing a StreamReader
            // also closes the stream it wraps, and the caller would then get a closed stream. The
            // reader decodes with its default UTF-8 encoding and detects a byte order mark.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSysConfigById:", "GetSysConfigById  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSysConfigById:", "-----------------------------------------------------------");

            // Without this rewind, the caller would read nothing, because the logging read left
            // the position at the end. For example, with a 120-byte payload returned at position
            // 0, the position is 120 after the read, and seeking sets it back to 0. If the base
            // returned the stream at position 40, only bytes 40 to 120 would be logged, but the
            // caller would still get all 120 from the start.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the fetch for an SsPrGetVipTypeListRequest with the same log, call, read and
        /// rewind steps as the first method.
        /// </summary>
        public Stream GetVipTypeList(SsPrGetVipTypeListRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipTypeList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipTypeList:", "GetVipTypeList  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipTypeList:", "-----------------------------------------------------------");

            Stream response = base.GetVipTypeList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipTypeList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipTypeList:", "GetVipTypeList  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipTypeList:", "-----------------------------------------------------------");

            // The rewind is needed here for the same reason: the logging read consumed the stream
            // the caller receives.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the SsPrNewVipRequest call. The base call runs once, and the logging lines
        /// neither change its result nor retry it.
        /// </summary>
        public Stream GetNewVip(SsPrNewVipRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetNewVip:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetNewVip:", "GetNewVip  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetNewVip:", "-----------------------------------------------------------");

            Stream response = base.GetNewVip(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetNewVip:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetNewVip:", "GetNewVip  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetNewVip:", "-----------------------------------------------------------");

            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the AppVersionStatusRequest call. Its request line carries the request text after
        /// a repeated marker, so matching log lines by their text must allow for this prefix.
        /// </summary>
        public Stream GetAppVersionStatus(AppVersionStatusRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppVersionStatus:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppVersionStatus:", "GetAppVersionStatus  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppVersionStatus:", "-----------------------------------------------------------");

            Stream response = base.GetAppVersionStatus(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppVersionStatus:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppVersionStatus:", "GetAppVersionStatus  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppVersionStatus:", "-----------------------------------------------------------");

            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Uses the same PDAServiceRequest type as GetPDAServiceIPAndPort below and forwards to a
        /// different base member. The log tag with the 2 suffix is what separates the two calls'
        /// entries.
        /// </summary>
        public Stream GetPDAServiceIPAndPort2(PDAServiceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "GetPDAServiceIPAndPort2  remote ,req:remote  ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "-----------------------------------------------------------");

            Stream response = base.GetPDAServiceIPAndPort2(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "GetPDAServiceIPAndPort2  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort2:", "-----------------------------------------------------------");

            // The same rewind rule applies: the base stream must support seeking, or this line
            // throws after the response has been logged.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the PDAServiceRequest call under its own tag. Apart from that tag and the base
        /// member it calls, the body matches GetPDAServiceIPAndPort2 above.
        /// </summary>
        public Stream GetPDAServiceIPAndPort(PDAServiceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "GetPDAServiceIPAndPort  remote ,req:remote  ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "-----------------------------------------------------------");

            Stream response = base.GetPDAServiceIPAndPort(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "GetPDAServiceIPAndPort  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPDAServiceIPAndPort:", "-----------------------------------------------------------");

            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the SelfBuyBasicNecessaryInfoRequest call. The whole response is read into one
        /// string before logging, so the log entry grows with the payload and is never cut short.
        /// </summary>
        public Stream GetSelfBuyBasicNecessaryInfo(SelfBuyBasicNecessaryInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "GetSelfBuyBasicNecessaryInfo  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "-----------------------------------------------------------");

            Stream response = base.GetSelfBuyBasicNecessaryInfo(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "GetSelfBuyBasicNecessaryInfo  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSelfBuyBasicNecessaryInfo:", "-----------------------------------------------------------");

            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the TransferRequestMasterRequest call, which pairs with the detail call below
        /// through a separate request type.
        /// </summary>
        public Stream GetTransferRequestMasterList(TransferRequestMasterRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "GetTransferRequestMasterList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "-----------------------------------------------------------");

            Stream response = base.GetTransferRequestMasterList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "GetTransferRequestMasterList  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestMasterList:", "-----------------------------------------------------------");

            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the TransferRequestDetailRequest call with the same framing. Each detail fetch is
        /// a separate base call, and no results are cached between calls.
        /// </summary>
        public Stream GetTransferRequestDetailList(TransferRequestDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "GetTransferRequestDetailList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "-----------------------------------------------------------");

            Stream response = base.GetTransferRequestDetailList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "GetTransferRequestDetailList  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetTransferRequestDetailList:", "-----------------------------------------------------------");

            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the TransferRequestUpload call. The request is fully serialized into the log
        /// before the base call runs, so the log holds every upload attempt, including one whose
        /// base call throws.
        /// </summary>
        public Stream TransferRequestUpload(TransferRequestRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "TransferRequestUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "-----------------------------------------------------------");

            Stream response = base.TransferRequestUpload(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "TransferRequestUpload  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:TransferRequestUpload:", "-----------------------------------------------------------");

            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Shares the BegGoodsFormRequest type with GetBegGoodsFormDetailList below. Each forwards
        /// to its own base member, and the two are told apart in the log only by their tags.
        /// </summary>
        public Stream GetBegGoodsFormMasterList(BegGoodsFormRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "GetBegGoodsFormMasterList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "-----------------------------------------------------------");

            Stream response = base.GetBegGoodsFormMasterList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "GetBegGoodsFormMasterList  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormMasterList:", "-----------------------------------------------------------");

            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the detail call for BegGoodsFormRequest under its own tag.
        /// </summary>
        public Stream GetBegGoodsFormDetailList(BegGoodsFormRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "GetBegGoodsFormDetailList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "-----------------------------------------------------------");

            Stream response = base.GetBegGoodsFormDetailList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "GetBegGoodsFormDetailList  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBegGoodsFormDetailList:", "-----------------------------------------------------------");

            // The rewind returns the stream to position 0 whatever position the base handed it
            // back at.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the GetOrderTicketNumber call, which takes an SsPrPickSaleRequest. The log tag
        /// follows the method name, not the request type.
        /// </summary>
        public Stream GetOrderTicketNumber(SsPrPickSaleRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderTicketNumber:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderTicketNumber:", "GetOrderTicketNumber  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderTicketNumber:", "-----------------------------------------------------------");

            Stream response = base.GetOrderTicketNumber(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderTicketNumber:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderTicketNumber:", "GetOrderTicketNumber  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderTicketNumber:", "-----------------------------------------------------------");

            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        /// <summary>
        /// Traces the PrintTmpSettingRequest call. Its response is read, logged, rewound and
        /// returned like every other method's response.
        /// </summary>
        public Stream GetPrintSettingSelfBuy(PrintTmpSettingRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingSelfBuy:", "GetPrintSettingSelfBuy  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingSelfBuy:", "-----------------------------------------------------------");

            Stream response = base.GetPrintSettingSelfBuy(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingSelfBuy:", "GetPrintSettingSelfBuy  remote ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPrintSettingSelfBuy:", "-----------------------------------------------------------");

            // Rewinding is the last step before return. Nothing reads the stream after this, so
            // the caller sees it from the start.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
    }
}
