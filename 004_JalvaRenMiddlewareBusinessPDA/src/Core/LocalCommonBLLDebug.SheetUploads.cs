/*
 * Wraps a set of base-class operations so that each call logs the request as JSON, runs the base
 * implementation, logs the full response text and hands back the same stream rewound to its start.
 * Every method follows the same order: three log lines under a method-specific tag, the base call,
 * three more log lines holding the response, then a seek to position 0. The methods hide the base
 * members with new rather than overriding them, so the logging runs only when the caller holds a
 * LocalCommonBLLDebug-typed reference. All of them share the LogWriter.Current singleton and the
 * Pda log type.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;
using Newtonsoft.Json;
using JalvaRen.Middleware.Business.PDA.Core;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;


namespace JalvaRen.Middleware.Business.PDA.Core
{
    /// <summary>
    /// 用于调试用
    /// 
    /// </summary>
    public partial class LocalCommonBLLDebug : LocalCommonBLL
    {

        /// <summary>
        /// Hides base ClientInfoUpload. A call made through a LocalCommonBLL-typed variable binds
        /// to the base method at compile time and skips this logging. The returned stream is the
        /// one the base produced, not a copy.
        /// </summary>
        public new Stream ClientInfoUpload(BitClientInfo_InsertRequest req)
        {
            // The request is logged before the base call, so if the base throws, the log keeps the
            // separator and request lines with no response lines after them. The exception then
            // reaches the caller unchanged.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:",  "-----------------------------------------------------------");
            // A null req serializes to the text null, so the line still gets written instead of
            // failing before the base call.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:" , "ClientInfoUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:", "-----------------------------------------------------------");
            // Control passes to the base implementation here. Everything after this line depends
            // on the stream it returns being readable and seekable.
            Stream s = base.ClientInfoUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:", "-----------------------------------------------------------");
            // ReadToEnd starts at the stream's current position and leaves the position at the
            // end. The reader is not disposed, because disposing a StreamReader also closes the
            // stream it wraps, and s is returned below.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:", "ClientInfoUpload  local ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ClientInfoUpload:", "-----------------------------------------------------------");
            // Rewinds so the caller sees the whole response. For a 120-byte stream, ReadToEnd
            // moves the position from 0 to 120, and this seek puts it back at 0 so the caller can
            // read all 120 bytes again. A stream that cannot seek throws NotSupportedException
            // here, after the response has already been logged.
            s.Seek(0, SeekOrigin.Begin);
            return s;



        }

        /// <summary>
        /// Same wrap-and-rewind sequence as ClientInfoUpload, applied to the base
        /// IctReceivingNoteUpload.
        /// </summary>
        public new Stream IctReceivingNoteUpload(IctReceivingNoteRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:" , "IctReceivingNoteUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:", "-----------------------------------------------------------");
            // Whatever the base returns, a null included, goes straight into the response logging
            // below. Nothing checks it between these steps.
            Stream s = base.IctReceivingNoteUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:", "IctReceivingNoteUpload  local  ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctReceivingNoteUpload:", "-----------------------------------------------------------");
            s.Seek(0, SeekOrigin.Begin);
            return s;
        }

        /// <summary>
        /// Logging wrapper over the base GetItemStockList. It keeps the argument type and the
        /// Stream return type, so it can stand in for the base call at any site typed to this
        /// class.
        /// </summary>
        public new Stream GetItemStockList(ItemStockRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:" , "GetItemStockList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:", "-----------------------------------------------------------");
            Stream s = base.GetItemStockList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:", "-----------------------------------------------------------");
            // The whole response is decoded into one string before it is written. A large response
            // stream is therefore held in memory in full, once as text, in addition to the stream
            // itself.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:", "GetItemStockList  local  ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemStockList:", "-----------------------------------------------------------");
            // Without this seek the caller would get a stream already positioned at its end, and
            // its first read would return no data.
            s.Seek(0, SeekOrigin.Begin);
            return s;
        }

        /// <summary>
        /// Logging wrapper over the base GetIctReceivingNoteMasterOriList, following the same six
        /// log lines and final seek.
        /// </summary>
        public new Stream GetIctReceivingNoteMasterOriList(IctReceivingNoteMasterOriRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:" , "GetIctReceivingNoteMasterOriList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:", "-----------------------------------------------------------");
            // The request text was already written above, so the log keeps the order request
            // first, response second for each call on one thread.
            Stream s = base.GetIctReceivingNoteMasterOriList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:", "GetIctReceivingNoteMasterOriList  local ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteMasterOriList:", "-----------------------------------------------------------");
            s.Seek(0, SeekOrigin.Begin);
            return s;
        }

        /// <summary>
        /// Logging wrapper over the base GetIctReceivingNoteDetailOriList. Its structure matches
        /// the other list getters in this class.
        /// </summary>
        public new Stream GetIctReceivingNoteDetailOriList(IctReceivingNoteDetailOriRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:" , "GetIctReceivingNoteDetailOriList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:", "-----------------------------------------------------------");
            Stream s = base.GetIctReceivingNoteDetailOriList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:", "-----------------------------------------------------------");
            // If the base hands back a stream not positioned at 0, only the bytes after that
            // position are logged. The seek below still rewinds to 0, so the caller receives the
            // full content.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:", "GetIctReceivingNoteDetailOriList  local ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctReceivingNoteDetailOriList:", "-----------------------------------------------------------");
            s.Seek(0, SeekOrigin.Begin);
            return s;
        }

        /// <summary>
        /// Logging wrapper over the base IctCancelOrderUpload. The request is serialized in full,
        /// including every field the request type carries.
        /// </summary>
        public new Stream IctCancelOrderUpload(IctCancelOrderRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:" , "IctCancelOrderUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:", "-----------------------------------------------------------");
            // The result of the base call is kept in s and returned as the same instance after
            // logging and rewinding.
            Stream s = base.IctCancelOrderUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:", "IctCancelOrderUpload  local  ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctCancelOrderUpload:", "-----------------------------------------------------------");
            s.Seek(0, SeekOrigin.Begin);
            return s;

        }

        /// <summary>
        /// Logging wrapper over the base IctPrintCodeUpload, following the same log-call-log-rewind
        /// order.
        /// </summary>
        public new Stream IctPrintCodeUpload(IctPrintCodeRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:" , "IctPrintCodeUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:", "-----------------------------------------------------------");
            Stream s = base.IctPrintCodeUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:", "-----------------------------------------------------------");
            // Decoding uses StreamReader's default encoding handling, which is UTF-8 unless a byte
            // order mark indicates another encoding.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:", "IctPrintCodeUpload  local ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctPrintCodeUpload:", "-----------------------------------------------------------");
            s.Seek(0, SeekOrigin.Begin);
            return s;

        }

        /// <summary>
        /// Logging wrapper over the base GetItemvipSpecPriceList. The tag string repeats the method
        /// name as it stands.
        /// </summary>
        public new Stream GetItemvipSpecPriceList(ItemvipSpecPriceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:" , "GetItemvipSpecPriceList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:", "-----------------------------------------------------------");
            // The separator lines written before and after this call frame the request block and
            // the response block in the Pda log.
            Stream s = base.GetItemvipSpecPriceList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:", "GetItemvipSpecPriceList  local ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemvipSpecPriceList:", "-----------------------------------------------------------");
            s.Seek(0, SeekOrigin.Begin);
            return s;

        }

        /// <summary>
        /// Logging wrapper over the base GetPdaInfoList, which takes a PdaInfoRequest.
        /// </summary>
        public new Stream GetPdaInfoList(PdaInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:" , "GetPdaInfoList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:", "-----------------------------------------------------------");
            // No try/finally surrounds this call, so an exception skips both the response logging
            // and the rewind.
            Stream s = base.GetPdaInfoList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:", "GetPdaInfoList  local  ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList:", "-----------------------------------------------------------");
            s.Seek(0, SeekOrigin.Begin);
            return s;
        }

        /// <summary>
        /// Logging wrapper over the base GetPdaInfoList2, which takes a PdaInfoRequest2. It is a
        /// separate method from GetPdaInfoList, not an overload resolved at run time.
        /// </summary>
        public new Stream GetPdaInfoList2(PdaInfoRequest2 req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:" , "GetPdaInfoList2  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:", "-----------------------------------------------------------");
            // The base call receives req unchanged. Serializing it above does not alter it.
            Stream s = base.GetPdaInfoList2(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:", "GetPdaInfoList2  local ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPdaInfoList2:", "-----------------------------------------------------------");
            s.Seek(0, SeekOrigin.Begin);
            return s;

        }

        /// <summary>
        /// Logging wrapper over the base IctFastStocktakingUpload, following the same six log lines
        /// around the base call.
        /// </summary>
        public new Stream IctFastStocktakingUpload(IctFastStocktakingRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:" , "IctFastStocktakingUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");
            // The response is read only after the base method has returned, so the logged text is
            // whatever the stream holds at that moment.
            Stream s = base.IctFastStocktakingUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "IctFastStocktakingUpload  local ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");
            s.Seek(0, SeekOrigin.Begin);
            return s;

        }
        /// <summary>
        /// Logging wrapper over the base IctStocktakingUpload. Its request lines use the
        /// IctStocktakingUpload tag.
        /// </summary>
        public new Stream IctStocktakingUpload(IctStocktakingRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctStocktakingUpload:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctStocktakingUpload:" , "IctStocktakingUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctStocktakingUpload:", "-----------------------------------------------------------");
            Stream s = base.IctStocktakingUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "IctFastStocktakingUpload  local ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctFastStocktakingUpload:", "-----------------------------------------------------------");
            // As in the other wrappers, the rewind comes after logging, so the log read and the
            // caller's read both start from position 0 of the same stream.
            s.Seek(0, SeekOrigin.Begin);
            return s;
        }

        /// <summary>
        /// Logging wrapper over the base SmtSalesTicketUpload, with the same sequence as the
        /// methods above.
        /// </summary>
        public new Stream SmtSalesTicketUpload(SmtSalesTicketRequest req)
        {

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:" , "SmtSalesTicketUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:", "-----------------------------------------------------------");
            // The base result is taken as is. Whether the stream supports Seek depends on what the
            // base returns.
            Stream s = base.SmtSalesTicketUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:", "SmtSalesTicketUpload  local ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketUpload:", "-----------------------------------------------------------");
            s.Seek(0, SeekOrigin.Begin);
            return s;

        }

        /// <summary>
        /// Logging wrapper over the base IctTransferOutUpload, following the same
        /// log-call-log-rewind order.
        /// </summary>
        public new Stream IctTransferOutUpload(IctTransferOutRequest req)
        {

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:",  "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:" , "IctTransferOutUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:", "-----------------------------------------------------------");
            Stream s = base.IctTransferOutUpload(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:", "IctTransferOutUpload  local ,response:" + new StreamReader(s).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:", "-----------------------------------------------------------");
            // Seek is called with an offset of 0 from SeekOrigin.Begin, which sets Position to 0
            // whatever the stream's length, including an empty stream.
            s.Seek(0, SeekOrigin.Begin);
            return s;

        }


    }
}
