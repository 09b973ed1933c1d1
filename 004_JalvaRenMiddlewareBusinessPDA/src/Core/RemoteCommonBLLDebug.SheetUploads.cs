/*
 * Logs each call of fourteen RemoteCommonBLL overrides around the base implementation. Each
 * override writes the request as JSON, calls the base method, reads the whole returned stream into
 * the log, then rewinds the stream before handing it back. Every method keeps the same order:
 * request block, base call, response block, Seek to the start. All writes go through the shared
 * LogWriter.Current under AllowLogType.Pda with a tag string. Logging consumes the response
 * stream, and the rewind lets the caller still read it in full, so every stream the base returns
 * must be readable and seekable.
 */
using System.IO;

using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    public partial class RemoteCommonBLLDebug : RemoteCommonBLL
    {
        /// <summary>
        /// Adds logging around base.GetSystSystemList and returns the same Stream instance the base
        /// produced, with its position set back to 0.
        /// </summary>
        public override Stream GetSystSystemList(SystSystemRequest req)
        {
            // The dashed lines only frame each request or response block, so one call's entries
            // can be told apart in a shared log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "-----------------------------------------------------------");
            // Json.NET serializes the request as it is when the call is made. A null req is
            // written as the text "null" rather than throwing.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "GetSystSystemList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "-----------------------------------------------------------");

            // The request is logged before this call, so it is recorded even if the base method
            // throws. In that case none of the response lines are written and the exception
            // propagates unchanged.
            Stream ret = base.GetSystSystemList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "-----------------------------------------------------------");
            // ReadToEnd reads from the stream's current position to its end and leaves the
            // position at the end. The reader is not disposed, because disposing a StreamReader
            // closes the stream underneath it by default, and that stream is still returned below.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "GetSystSystemList  remote  ,response: " + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "-----------------------------------------------------------");

            // Rewinds after logging so the caller sees the whole body. For example, with a
            // 120-byte response the position is 120 after ReadToEnd; without this Seek the caller
            // would read 0 bytes. On a non-seekable stream this call throws NotSupportedException.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Same log, call, log, rewind sequence as GetSystSystemList, applied to
        /// base.ClientInfoUpload.
        /// </summary>
        public override Stream ClientInfoUpload(BitClientInfo_InsertRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:", "-----------------------------------------------------------");
            // The tag string and the text prefix both carry the method name, so entries can be
            // filtered by either.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:", "ClientInfoUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:", "-----------------------------------------------------------");

            // The stream comes straight from the base override. Its type and seekability are
            // decided there, not here.
            Stream ret = base.ClientInfoUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:", "-----------------------------------------------------------");
            // If the base hands back a stream that has already been partly read, only the
            // remaining tail is logged. The Seek below still moves to byte 0, so the caller gets
            // the full content even though the log does not show it.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:", "ClientInfoUpload  remote ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:", "-----------------------------------------------------------");

            // Must stay after the response is logged and before the return. Moving it earlier
            // would leave the stream at its end for the caller.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Wraps base.IctReceivingNoteUpload with request and response logging.
        /// </summary>
        public override Stream IctReceivingNoteUpload(IctReceivingNoteRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:", "IctReceivingNoteUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:", "-----------------------------------------------------------");

            // Logging adds no handling of its own, so the result is whatever the base returns.
            Stream ret = base.IctReceivingNoteUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:", "-----------------------------------------------------------");
            // The whole response becomes one string in memory before it is written, so the memory
            // cost grows with the length of the response.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:", "IctReceivingNoteUpload  remote  ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:", "-----------------------------------------------------------");

            // Resets the position only. The stream is not copied, so the caller reads the same
            // buffer the log read.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Logs the request and the response text of base.GetItemStockList.
        /// </summary>
        public override Stream GetItemStockList(ItemStockRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:", "GetItemStockList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:", "-----------------------------------------------------------");

            // The request object is only serialized, never changed, so the base sees exactly what
            // the caller passed.
            Stream ret = base.GetItemStockList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:", "-----------------------------------------------------------");
            // StreamReader detects the encoding from a byte-order mark and otherwise decodes as
            // UTF-8, so the logged text assumes that encoding.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:", "GetItemStockList  remote  ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:", "-----------------------------------------------------------");

            // Keeps the returned stream positioned at byte 0, as in every other override here.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Logs around base.GetIctReceivingNoteMasterOriList. It has the same structure as its
        /// detail counterpart below.
        /// </summary>
        public override Stream GetIctReceivingNoteMasterOriList(IctReceivingNoteMasterOriRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:", "GetIctReceivingNoteMasterOriList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:", "-----------------------------------------------------------");

            // A null return from the base would make the StreamReader constructor throw
            // ArgumentNullException after the request had already been logged.
            Stream ret = base.GetIctReceivingNoteMasterOriList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:", "GetIctReceivingNoteMasterOriList  remote ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:", "-----------------------------------------------------------");

            // Rewinds the stream to its start before returning it, as in each override.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Logs around base.GetIctReceivingNoteDetailOriList.
        /// </summary>
        public override Stream GetIctReceivingNoteDetailOriList(IctReceivingNoteDetailOriRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:", "GetIctReceivingNoteDetailOriList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:", "-----------------------------------------------------------");

            // Control passes to the base here; the lines before and after only write to the log.
            Stream ret = base.GetIctReceivingNoteDetailOriList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:", "-----------------------------------------------------------");
            // Reads the entire response to text so that the detail list appears in the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:", "GetIctReceivingNoteDetailOriList  remote ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:", "-----------------------------------------------------------");

            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Logs around base.IctCancelOrderUpload using the same fixed four-step order.
        /// </summary>
        public override Stream IctCancelOrderUpload(IctCancelOrderRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:", "IctCancelOrderUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:", "-----------------------------------------------------------");

            // Any exception from the base escapes before the response block, so a request block
            // with no matching response block in the log marks a call that failed.
            Stream ret = base.IctCancelOrderUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:", "IctCancelOrderUpload  remote  ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:", "-----------------------------------------------------------");

            // Without this, a caller that reads the stream would find it already at its end.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Logs around base.IctPrintCodeUpload.
        /// </summary>
        public override Stream IctPrintCodeUpload(IctPrintCodeRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:", "IctPrintCodeUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:", "-----------------------------------------------------------");

            Stream ret = base.IctPrintCodeUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:", "-----------------------------------------------------------");
            // The response line's text prefix here has a single space before the comma, where some
            // other overrides use two. The tag string is unaffected.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:", "IctPrintCodeUpload  remote ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:", "-----------------------------------------------------------");

            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Logs around base.GetItemvipSpecPriceList.
        /// </summary>
        public override Stream GetItemvipSpecPriceList(ItemvipSpecPriceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:", "GetItemvipSpecPriceList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:", "-----------------------------------------------------------");

            // Each override calls only its own base counterpart, so the overrides do not depend on
            // one another.
            Stream ret = base.GetItemvipSpecPriceList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:", "GetItemvipSpecPriceList  remote ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:", "-----------------------------------------------------------");

            // Keeps the stream readable from the start for the caller.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Logs around base.GetPdaInfoList. GetPdaInfoList2 below takes a separate request type,
        /// PdaInfoRequest2, and is logged under its own tag.
        /// </summary>
        public override Stream GetPdaInfoList(PdaInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:", "GetPdaInfoList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:", "-----------------------------------------------------------");

            // The base result is held in ret only so it can be logged and rewound before it is
            // returned.
            Stream ret = base.GetPdaInfoList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:", "GetPdaInfoList  remote  ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:", "-----------------------------------------------------------");

            // Rewinds to byte 0 regardless of where the base stream started.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Logs around base.GetPdaInfoList2.
        /// </summary>
        public override Stream GetPdaInfoList2(PdaInfoRequest2 req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:", "GetPdaInfoList2  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:", "-----------------------------------------------------------");

            Stream ret = base.GetPdaInfoList2(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:", "-----------------------------------------------------------");
            // The full response is written as one entry between the two dashed lines.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:", "GetPdaInfoList2  remote ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:", "-----------------------------------------------------------");

            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Logs around base.IctFastStocktakingUpload.
        /// </summary>
        public override Stream IctFastStocktakingUpload(IctFastStocktakingRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "IctFastStocktakingUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");

            // Nothing here retries or catches errors; failures come straight from the base.
            Stream ret = base.IctFastStocktakingUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "IctFastStocktakingUpload  remote ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");

            // Puts the position back to 0 so the returned stream can be read again from its start.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }

        /// <summary>
        /// Logs around base.IctStocktakingUpload. The request block uses the IctStocktakingUpload
        /// tag, while the response block written after the base call uses the
        /// IctFastStocktakingUpload tag and text.
        /// </summary>
        public override Stream IctStocktakingUpload(IctStocktakingRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctStocktakingUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctStocktakingUpload:", "IctStocktakingUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctStocktakingUpload:", "-----------------------------------------------------------");

            // The result comes from base.IctStocktakingUpload even though the log lines that
            // follow carry the other method's name.
            Stream ret = base.IctStocktakingUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "IctFastStocktakingUpload  remote ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");

            // The rewind works the same as in the other overrides.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
        /// <summary>
        /// Logs around base.SmtSalesTicketUpload.
        /// </summary>
        public override Stream SmtSalesTicketUpload(SmtSalesTicketRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:", "SmtSalesTicketUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:", "-----------------------------------------------------------");

            // The request has already been logged at this point, so a failure here still leaves
            // the request text in the Pda log.
            Stream ret = base.SmtSalesTicketUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:", "SmtSalesTicketUpload  remote ,response:" + new System.IO.StreamReader(ret).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:", "-----------------------------------------------------------");

            // The returned stream is the same instance the base produced, positioned at its start.
            ret.Seek(0, SeekOrigin.Begin);

            return ret;
        }
    }
}
