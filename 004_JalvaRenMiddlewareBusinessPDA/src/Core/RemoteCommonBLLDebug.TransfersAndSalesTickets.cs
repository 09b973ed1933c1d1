/*
 * Wraps a set of remote calls inherited from RemoteCommonBLL so that each request and each
 * response is written to the Pda log around the unchanged base call. Every method follows the same
 * order: a separator, the request as JSON (or a fixed note when there is no request), another
 * separator, the base call, then a separator, the full response text and a closing separator. The
 * response is a stream, so it is read to its end for logging and then rewound to position zero,
 * and the caller receives it from the start. The methods hide the base members rather than
 * override them, so the logging only happens when the call is made through a reference typed as
 * RemoteCommonBLLDebug.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    public partial class RemoteCommonBLLDebug:RemoteCommonBLL
    {
        /// <summary>
        /// Returns the same stream object that base.IctTransferOutUpload produced. Logging moves
        /// its position to the end and the Seek below moves it back to the start. If the base call
        /// throws, only the three request lines are written and the exception reaches the caller
        /// unchanged.
        /// </summary>
        public new System.IO.Stream IctTransferOutUpload(Model.PDA.RequestDTO.IctTransferOutRequest req)
        {
            // The dashed separators bracket the request entry and the response entry, so each half
            // of one call stands out as a block in the Pda log under the same tag.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:", "-----------------------------------------------------------");

            // JsonConvert.SerializeObject turns the whole request into one JSON string. A null req
            // is logged as the text null and is still passed on to the base call.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:", "IctTransferOutUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:", "-----------------------------------------------------------");

            // The base call sits between the request logging and the response logging, so the
            // request is already on record when this call fails.
            var remote = base.IctTransferOutUpload(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:", "-----------------------------------------------------------");

            // ReadToEnd consumes the stream from its current position to its end, so the whole
            // body appears in the log only when the base method returns the stream positioned at
            // its start. The StreamReader is left undisposed because disposing it would also close
            // remote, and the Seek and the return below would then fail.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:", "IctTransferOutUpload  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferOutUpload:", "-----------------------------------------------------------");
            // Rewinding lets the caller read the body that logging has just consumed; without it
            // the caller's first read would return nothing. Seek needs a seekable stream; one that
            // cannot seek throws NotSupportedException here, after the response has already been
            // logged.
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// Applies the same logging wrapper to base.IctTransferInUpload and tags every entry with
        /// PDA:IctTransferInUpload:.
        /// </summary>
        public new System.IO.Stream IctTransferInUpload(Model.PDA.RequestDTO.IctTransferInRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "IctTransferInUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "-----------------------------------------------------------");

            // The request has already been serialized and logged at this point, so any exception
            // from the base call leaves a request entry in the log with no matching response
            // entry.
            var remote = base.IctTransferInUpload(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "-----------------------------------------------------------");

            // For example, if the base stream holds 120 bytes at position 0, ReadToEnd leaves
            // Position at 120, and the Seek on the next line puts it back to 0 before the caller
            // reads it.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "IctTransferInUpload  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "-----------------------------------------------------------");
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// Wraps base.CotTransferRequestAddUpload. Its log tag carries the full method name, which
        /// keeps these entries apart from those of the GetCotTransfer list calls further down.
        /// </summary>
        public new System.IO.Stream CotTransferRequestAddUpload(Model.PDA.RequestDTO.CotTransferRequestAddRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "CotTransferRequestAddUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "-----------------------------------------------------------");

            var remote = base.CotTransferRequestAddUpload(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "-----------------------------------------------------------");

            // The response text is appended to a fixed prefix in one string, so the log entry
            // holds the entire body however long it is.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "CotTransferRequestAddUpload  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "-----------------------------------------------------------");
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// Wraps base.GetSmtSalesTicketOriDetailList. A large list result becomes one equally large
        /// log entry, because the body is not truncated before it is written.
        /// </summary>
        public new System.IO.Stream GetSmtSalesTicketOriDetailList(Model.PDA.RequestDTO.SmtSalesTicketOriDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "GetSmtSalesTicketOriDetailList  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "-----------------------------------------------------------");

            var remote = base.GetSmtSalesTicketOriDetailList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "-----------------------------------------------------------");

            // The StreamReader detects the encoding from a byte order mark when one is present and
            // otherwise decodes the body as UTF-8, so a body in another encoding is logged garbled
            // while the caller still receives the original bytes.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "GetSmtSalesTicketOriDetailList  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "-----------------------------------------------------------");
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }


        /// <summary>
        /// Wraps base.GetSmtSalesTicketOriMasterList, following the same steps: request JSON, base
        /// call, response text, rewind.
        /// </summary>
        public new System.IO.Stream GetSmtSalesTicketOriMasterList(Model.PDA.RequestDTO.SmtSalesTicketOriMasterRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "GetSmtSalesTicketOriMasterList  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "-----------------------------------------------------------");

            var remote = base.GetSmtSalesTicketOriMasterList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "GetSmtSalesTicketOriMasterList  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "-----------------------------------------------------------");
            // Without this rewind the master list would already be fully read when the caller gets
            // it.
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// Wraps base.CanceltSalesTicketUpload. The new modifier hides the base member only because
        /// the name and parameter list match it exactly; a different spelling would declare a
        /// separate method and leave the base one unlogged.
        /// </summary>
        public new System.IO.Stream CanceltSalesTicketUpload(Model.PDA.RequestDTO.CanceltSalesTicketRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "CanceltSalesTicketUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "-----------------------------------------------------------");

            // A call through a RemoteCommonBLL-typed reference goes straight to this base method
            // and skips every log line here, because hiding does not take part in virtual
            // dispatch.
            var remote = base.CanceltSalesTicketUpload(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "CanceltSalesTicketUpload  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "-----------------------------------------------------------");
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// This is the one method here that takes no parameter, so it logs a fixed note saying the
        /// request is empty instead of serializing a request. The response handling matches the
        /// other methods.
        /// </summary>
        public new System.IO.Stream GetSqlServerTime()
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSqlServerTime:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSqlServerTime:", "GetSqlServerTime  remote req is empty ");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSqlServerTime:", "-----------------------------------------------------------");

            // The base call takes no arguments, so the response in the log is the only record of
            // what this call exchanged.
            var remote = base.GetSqlServerTime();

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSqlServerTime:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSqlServerTime:", "GetSqlServerTime  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSqlServerTime:", "-----------------------------------------------------------");
            // Rewinding here matters as much as elsewhere, because the caller parses the time from
            // a stream that logging has already read through.
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// Wraps base.GetBitFhMasterList and tags its entries with PDA:GetBitFhMasterList: so they
        /// can be paired with the GetBitFhDetailList entries below.
        /// </summary>
        public new System.IO.Stream GetBitFhMasterList(Model.PDA.RequestDTO.BitFhMasterRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "GetBitFhMasterList  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "-----------------------------------------------------------");

            var remote = base.GetBitFhMasterList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "-----------------------------------------------------------");

            // The body is decoded to text only for the log; the bytes returned to the caller are
            // those the base method produced.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "GetBitFhMasterList  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "-----------------------------------------------------------");
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// Wraps base.GetBitFhDetailList with the same request, call, response and rewind sequence.
        /// </summary>
        public new System.IO.Stream GetBitFhDetailList(Model.PDA.RequestDTO.BitFhDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "GetBitFhDetailList  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "-----------------------------------------------------------");

            var remote = base.GetBitFhDetailList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "GetBitFhDetailList  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "-----------------------------------------------------------");
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// Wraps base.IctDeliveryReceivingUpload. The serialized request includes every property of
        /// the request object, so the log records the whole upload payload.
        /// </summary>
        public new System.IO.Stream IctDeliveryReceivingUpload(Model.PDA.RequestDTO.IctDeliveryReceivingRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "IctDeliveryReceivingUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "-----------------------------------------------------------");

            var remote = base.IctDeliveryReceivingUpload(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "-----------------------------------------------------------");

            // If the base method returns null, this line throws ArgumentNullException from the
            // StreamReader constructor, after the request has been logged and before anything is
            // returned.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "IctDeliveryReceivingUpload  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "-----------------------------------------------------------");
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// Wraps base.GetMachineCode. The DeviceInfoRequest is logged in full as JSON before the
        /// base call.
        /// </summary>
        public new System.IO.Stream GetMachineCode(Model.PDA.RequestDTO.DeviceInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "GetMachineCode  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "-----------------------------------------------------------");

            var remote = base.GetMachineCode(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "GetMachineCode  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "-----------------------------------------------------------");
            // The caller receives the stream at position 0, as it would from an unwrapped call to
            // a base method that returns its stream at the start.
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// Wraps base.GetCotTransferMasterList and logs the CotTransferRequestMasterRequest it
        /// receives.
        /// </summary>
        public new System.IO.Stream GetCotTransferMasterList(Model.PDA.RequestDTO.CotTransferRequestMasterRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "GetCotTransferMasterList  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "-----------------------------------------------------------");

            var remote = base.GetCotTransferMasterList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "GetCotTransferMasterList  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "-----------------------------------------------------------");
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// Wraps base.GetCotTransferDetailList and logs the CotTransferRequestDetailRequest it
        /// receives.
        /// </summary>
        public new System.IO.Stream GetCotTransferDetailList(Model.PDA.RequestDTO.CotTransferRequestDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "GetCotTransferDetailList  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "-----------------------------------------------------------");

            var remote = base.GetCotTransferDetailList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "GetCotTransferDetailList  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "-----------------------------------------------------------");
            // Every method here ends with this rewind-and-return pair, so a new method added to
            // this class needs the same pair to hand back a readable stream.
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }

        /// <summary>
        /// The parameter type is written without the Model.PDA.RequestDTO prefix used elsewhere and
        /// resolves through the using directive at the top of the file. It is logged and forwarded
        /// to base.SmtSalesTicketWholesaleUpload like the others.
        /// </summary>
        public new System.IO.Stream SmtSalesTicketWholesaleUpload(SmtSalesWholeSalesOrderTicketRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "SmtSalesTicketWholesaleUpload  remote ,req:remote ," + JsonConvert.SerializeObject(req));

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "-----------------------------------------------------------");

            var remote = base.SmtSalesTicketWholesaleUpload(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "-----------------------------------------------------------");

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "SmtSalesTicketWholesaleUpload  remote ,response:" + (new System.IO.StreamReader(remote)).ReadToEnd());

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "-----------------------------------------------------------");
            remote.Seek(0, System.IO.SeekOrigin.Begin);
            return remote;
        }
    }
}
