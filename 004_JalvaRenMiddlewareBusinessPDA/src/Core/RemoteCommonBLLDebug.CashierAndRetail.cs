/*
 * Adds trace logging around the PDA cashier and retail operations of RemoteCommonBLL. For every
 * operation except GetAccessToken, the override writes a block framed by dashed lines to the Pda
 * log with the request serialized as JSON. It then calls the base implementation and reads the
 * whole response stream as text into a second framed block. Reading moves the stream to its end,
 * so every override rewinds it to position 0 before returning, and the caller gets the same bytes
 * the base produced. Base results and exceptions pass through unchanged, and the only thing the
 * calls share is the LogWriter.Current logger.
 */
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using Newtonsoft.Json;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    public partial class RemoteCommonBLLDebug : RemoteCommonBLL
    {
        /// <summary>
        /// Unlike the other overrides, this one logs only fixed marker text, so neither the request
        /// nor the response body reaches the log. It still rewinds the returned stream, so the
        /// caller reads from position 0 wherever the base left the position.
        /// </summary>
        public override Stream GetAccessToken(ApiAccessTokenRequest req)
        {
            // Each call writes six entries under the same tag: a separator, a message and a
            // separator before the base call, then the same three after it. Anyone matching these
            // entries in the log output should expect that shape.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "GetAccessToken  remote ,req:remote ,");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "-----------------------------------------------------------");
            // If the base throws, the exception leaves this method as is, after only the opening
            // block has been written.
            Stream sr = base.GetAccessToken(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "GetAccessToken  remote ,response received");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "-----------------------------------------------------------");
            // Stream.Seek throws NotSupportedException on a stream that cannot seek, and a null
            // result fails here with a NullReferenceException. So this override relies on the base
            // returning a seekable, non-null stream.
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// The request is serialized with Json.NET before the base call. The log therefore holds
        /// the request as it was on arrival, and if serialization throws, the base is never called.
        /// A null req serializes to the text null.
        /// </summary>
        public override Stream Unbind(UnbindRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "Unbind  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "-----------------------------------------------------------");

            // The base result is held in sr, which is both read for the log and returned. No copy
            // of the stream is made.
            Stream sr = base.Unbind(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "-----------------------------------------------------------");
            // ReadToEnd decodes from the current position to the end, using UTF-8 unless a byte
            // order mark says otherwise, and leaves the position at the end. The reader is not
            // disposed, because disposing a StreamReader also closes the stream it wraps, and sr
            // still has to be returned open. A null sr makes the StreamReader constructor throw
            // ArgumentNullException.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "Unbind  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "-----------------------------------------------------------");
            // Without this rewind the caller would read an empty body. For example, a 120-byte
            // response sits at position 120 after logging, and Seek(0, SeekOrigin.Begin) puts it
            // back at 0 so all 120 bytes go out.
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// Same log, call, log, rewind sequence as Unbind. The whole user list is read into one
        /// string for the log, so the response is held in memory twice while it is logged.
        /// </summary>
        public override Stream GetAppUserList(AppUserRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "GetAppUserList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "-----------------------------------------------------------");
            // The base call gets the same req object that was just serialized. Logging never
            // replaces or alters the request.
            Stream sr = base.GetAppUserList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "GetAppUserList  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "-----------------------------------------------------------");
            // The rewind must come after the response has been logged. Moving it earlier would
            // leave the stream at its end for the caller.
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// Follows the same wrapper pattern, so the request JSON and the full response text appear
        /// under the PDA:GetSsPrPickSale: tag.
        /// </summary>
        public override Stream GetSsPrPickSale(SsPrPickSaleRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "GetSsPrPickSale  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "-----------------------------------------------------------");
            // The response is read only after the base call returns, so a failure inside the base
            // leaves just the request block in the log.
            Stream sr = base.GetSsPrPickSale(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "GetSsPrPickSale  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// Takes the same request type as GetItemDetail. The two calls can be told apart in the log
        /// only by their tags.
        /// </summary>
        public override Stream GetItemInfos(SsPrGetItemDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "GetItemInfos  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "-----------------------------------------------------------");
            // Whatever stream type the base returns is passed through. Its seekability is the only
            // property this wrapper depends on.
            Stream sr = base.GetItemInfos(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "GetItemInfos  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// The request is logged before the base call. If the insert throws, the log still shows
        /// what was sent, but no response block is written.
        /// </summary>
        public override Stream InsertRetail(PosTSalessRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "InsertRetail  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "-----------------------------------------------------------");
            Stream sr = base.InsertRetail(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "-----------------------------------------------------------");
            // The response text is built into the message string before WriteText runs, so the
            // stream is already at its end by the time the entry is written.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "GetItemInfos  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// Same wrapper as GetItemInfos, with the same request type. Only the tag and the base
        /// method called differ.
        /// </summary>
        public override Stream GetItemDetail(SsPrGetItemDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "GetItemDetail  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "-----------------------------------------------------------");
            Stream sr = base.GetItemDetail(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "-----------------------------------------------------------");
            // Reading the response here is what moves the stream position. The Seek on the next
            // lines exists only to undo this read.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "GetItemDetail  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// Logs the request and response under the PDA:GetVipDetail: tag in the usual six-entry
        /// shape.
        /// </summary>
        public override Stream GetVipDetail(SsPrGetVipDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "GetVipDetail  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "-----------------------------------------------------------");
            // Everything after this call runs only if the base returned normally.
            Stream sr = base.GetVipDetail(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "GetVipDetail  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// Logs the request and response around the base call under the PDA:GetCashier: tag, then
        /// rewinds the stream for the caller.
        /// </summary>
        public override Stream GetCashier(SsPrGetCashierRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "GetCashier  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "-----------------------------------------------------------");
            // A null result from the base makes the StreamReader on the response line throw, so a
            // null response never reaches the Seek.
            Stream sr = base.GetCashier(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "GetVipDetail  remote ,response: " + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// Takes SsPrGetCashierRequest1 rather than the request type GetCashier uses. Apart from
        /// that type, the wrapper behaves the same as GetCashier.
        /// </summary>
        public override Stream GetCashierByCashierNo(SsPrGetCashierRequest1 req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierByCashierNo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierByCashierNo:", "GetCashierByCashierNo  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierByCashierNo:", "-----------------------------------------------------------");
            Stream sr = base.GetCashierByCashierNo(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierByCashierNo:", "-----------------------------------------------------------");
            // Buffering inside StreamReader does not matter here, because ReadToEnd consumes the
            // stream completely before the explicit rewind.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierByCashierNo:", "GetCashierByCashierNo  remote ,response: " + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierByCashierNo:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }
        /// <summary>
        /// Logs the request before the base call, so the request is in the log even if the base
        /// call fails.
        /// </summary>
        public override Stream RegeditCash(SsPrRegeditCashRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "RegeditCash  remote ,req:remote :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "-----------------------------------------------------------");
            // The base result is returned without inspection. Success or failure inside the
            // response body has no effect on this wrapper's flow.
            Stream sr = base.RegeditCash(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "RegeditCash  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// Logs the request and response around the base call under the PDA:GetPayAccount: tag.
        /// </summary>
        public override Stream GetPayAccount(PayAccountRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "GetPayAccount  remote ,req:remote ,req   :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "-----------------------------------------------------------");
            // The JSON line above is written before this call, so it records the request exactly
            // as this method received it.
            Stream sr = base.GetPayAccount(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "GetPayAccount  remote  ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// The whole cashier list response is decoded to a string for logging before the stream is
        /// rewound and returned.
        /// </summary>
        public override Stream GetCashierList(SsPrGetCashierListRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "GetCashierList  remote ,req:remote  ,req   :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "-----------------------------------------------------------");
            // Swapping this class for its base changes only what is logged, because every override
            // keeps the base signature and returns the base stream.
            Stream sr = base.GetCashierList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "GetCashierList  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// Same wrapper with its own request type. The request JSON follows the label text in the
        /// second log entry.
        /// </summary>
        public override Stream GetItemDetailPre(SsPrGetItemDetailPreRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "GetItemDetailPre  remote ,req:remote , ,req   :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "-----------------------------------------------------------");
            // The order of steps is fixed: serialize and log, call the base, read and log, then
            // rewind.
            Stream sr = base.GetItemDetailPre(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "GetItemDetailPre  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "-----------------------------------------------------------");
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }

        /// <summary>
        /// Wraps the base SsPrGetCashlist call in the same way; the tag and the method name match.
        /// </summary>
        public override Stream SsPrGetCashlist(SsPrGetCashlistRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "SsPrGetCashlist  remote ,req   :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "-----------------------------------------------------------");
            Stream sr = base.SsPrGetCashlist(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "-----------------------------------------------------------");
            // The response is consumed completely here. The rewind below is what lets the caller
            // read it again from the start.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "SsPrGetCashlist  remote ,response:" + new StreamReader(sr).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "-----------------------------------------------------------");
            // Rewinding is needed on every path that returns sr, because every override reads or
            // passes on a stream whose position it does not otherwise reset.
            sr.Seek(0, SeekOrigin.Begin);
            return sr;
        }
    }
}
