/*
 * Wraps data-download calls of the base business class with logging. Most overrides here write the
 * request to the Pda log as JSON, call the base method, read the whole returned stream into a log
 * line, and rewind that stream to its start before returning it. The rewind is what lets the
 * caller read the same payload the log has already consumed, so the read-then-Seek pair must stay
 * together and in that order. Each log entry sits between dashed separator lines written by
 * separate calls. The overrides keep no state of their own and rely only on LogWriter.Current and
 * the base class.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using Newtonsoft.Json;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    public partial class LocalCommonBLLDebug:LocalCommonBLL
    {
        /// <summary>
        /// 获取客户信息(带供应商信息)
        /// </summary>
        public override Stream GetBitSupcustInfoList(BitSupcustInfoRequest req)
        {
            // The request block is written before the base call, so it reaches the log even if the
            // base call throws; nothing here catches, so in that case the response block below is
            // never written.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "-----------------------------------------------------------");
            // SerializeObject writes the whole request object as JSON; a null req is written as
            // the text null rather than failing at this point.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:","GetBitSupcustInfoList  local ,req:local ,"+JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "-----------------------------------------------------------");

            // The base method does the real work; this override only observes the input and output
            // and passes the same stream object through.
            var rep= base.GetBitSupcustInfoList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "-----------------------------------------------------------");
            // ReadToEnd consumes rep from its current position to the end. It decodes as UTF-8
            // unless a byte-order mark says otherwise, and afterwards rep sits at its end. The
            // reader is not disposed because disposing a StreamReader built this way also closes
            // rep, which the caller still needs.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "GetBitSupcustInfoList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "-----------------------------------------------------------");
            // Moves rep back to byte 0 so the caller reads the full payload; without this the
            // caller would see an empty stream. This needs a seekable stream; otherwise Seek
            // throws NotSupportedException after the response has already been logged.
            rep.Seek(0, SeekOrigin.Begin);

            return rep;
        }

        /// <summary>
        /// 采购单详细信息
        /// </summary>
        public override Stream GetCotPurchaseOrderDetailList(CotPurchaseOrderDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "-----------------------------------------------------------");
            // Same request-logging step as the other overrides; the label text and the method name
            // in the message identify the entry in the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "GetCotPurchaseOrderDetailList  local ,req:local ,"+JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "-----------------------------------------------------------");
            

            // The returned stream is the object produced by the base method; nothing here copies
            // or buffers it before logging.
            var rep= base.GetCotPurchaseOrderDetailList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "-----------------------------------------------------------");
            // The response text is logged in full whatever its length, so a long detail list
            // becomes one equally long log line.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "GetCotPurchaseOrderDetailList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "-----------------------------------------------------------");
            // Must follow the read above. Moving it earlier would leave the caller positioned at
            // the end of the stream, because ReadToEnd would then run after the rewind.
            rep.Seek(0, SeekOrigin.Begin);

            return rep;
        }

        /// <summary>
        /// 采购单主体
        /// </summary>
        public override Stream GetCotPurchaseOrderMasterList(CotPurchaseOrderMasterRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "GetCotPurchaseOrderMasterList  local ,req:local ,"+JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "-----------------------------------------------------------");


            // Master-list download goes through the base method unchanged; only logging surrounds
            // it.
            var rep= base.GetCotPurchaseOrderMasterList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "-----------------------------------------------------------");
            // For example, if the base returns a 2,000-byte stream at position 0, this read leaves
            // Position at 2,000. The Seek below sets it back to 0, and the caller then reads all
            // 2,000 bytes.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "GetCotPurchaseOrderMasterList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "-----------------------------------------------------------");

            // Rewind to the start, as in every override in this file that logs the response.
            rep.Seek(0, SeekOrigin.Begin);
            return rep;
        }

        /// <summary>
        /// 销售单详细信息
        /// </summary>
        public override Stream GetCotSalesOrderOriDetailList(CotSalesOrderOriDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "GetCotSalesOrderOriDetailList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "-----------------------------------------------------------");
            

            // Delegates the sales-detail request to the base method; req is passed through as
            // received after being logged.
            var rep= base.GetCotSalesOrderOriDetailList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "-----------------------------------------------------------");
            // If the base left the stream part-way through, only the bytes after that position are
            // logged, while the Seek below still hands the caller the stream from byte 0.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "GetCotSalesOrderOriDetailList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "-----------------------------------------------------------");
            // Restores position 0 so the reading done for the log is invisible to the caller.
            rep.Seek(0, SeekOrigin.Begin);

            return rep;
        }

        /// <summary>
        /// 销售单主体信息
        /// </summary>
        public override Stream GetCotSalesOrderOriMasterList(CotSalesOrderOriMasterRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "GetCotSalesOrderOriMasterList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "-----------------------------------------------------------");
            

            // Same log, call, log, rewind sequence; the result of the base call is the only value
            // returned.
            var rep= base.GetCotSalesOrderOriMasterList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "-----------------------------------------------------------");
            // Reading the response here costs a full pass over the stream before the caller reads
            // it again.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "GetCotSalesOrderOriMasterList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "-----------------------------------------------------------");

            // Without this rewind the caller of the sales master download would receive a stream
            // already at its end.
            rep.Seek(0, SeekOrigin.Begin);
            return rep;
        }

        /// <summary>
        /// 获取库存盘点初始列表
        /// </summary>
        public override Stream GetIctCheckInitList(IctCheckInitRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "GetIctCheckInitList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "-----------------------------------------------------------");
            

            // Base call for the stock-check initial list; its stream is both logged and returned,
            // so it is read twice in total.
            var rep= base.GetIctCheckInitList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "-----------------------------------------------------------");
            // Response logging happens only after the base call returns normally.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "GetIctCheckInitList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "-----------------------------------------------------------");
            // Rewind so the caller reads the list from its first byte.
            rep.Seek(0, SeekOrigin.Begin);

            return rep;
        }

        /// <summary>
        /// Delivery-master download wrapped the same way as the other overrides: request logged as
        /// JSON, base called, response text logged, stream rewound and returned.
        /// </summary>
        public override Stream GetIctDeliveryMasterList(IctDeliveryMasterRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "GetIctDeliveryMasterList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "-----------------------------------------------------------");
            

            // Delegation to the base implementation; this method adds no filtering or change to
            // req.
            var rep= base.GetIctDeliveryMasterList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "-----------------------------------------------------------");
            // Reads the delivery-master response to its end for the log entry between the two
            // separators.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "GetIctDeliveryMasterList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "-----------------------------------------------------------");

            // Required after the read above; it puts the position back at 0 for the caller.
            rep.Seek(0, SeekOrigin.Begin);
            return rep;
        }

        /// <summary>
        /// Delivery-detail download with the same wrapping: log the request, call the base method,
        /// log the whole response, rewind, return.
        /// </summary>
        public override Stream GetIctDeliveryDetailList(IctDeliveryDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "GetIctDeliveryDetailList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "-----------------------------------------------------------");
            

            // The base method produces the stream; this override neither replaces it nor closes
            // it.
            var rep= base.GetIctDeliveryDetailList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "-----------------------------------------------------------");
            // The response is logged as decoded text, so binary content would appear in the log as
            // whatever characters the decoding produces.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "GetIctDeliveryDetailList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "-----------------------------------------------------------");
            // Rewind after logging so the caller still gets the complete detail list.
            rep.Seek(0, SeekOrigin.Begin);

            return rep;
        }

        /// <summary>
        /// 转库出库单详细信息
        /// </summary>
        public override Stream GetIctTransferOutOriDetailList(IctTransferOutOriDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "GetIctTransferOutOriDetailList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "-----------------------------------------------------------");
          

            // Transfer-out detail request passed to the base method after the request block is
            // logged.
            var rep= base.GetIctTransferOutOriDetailList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "-----------------------------------------------------------");
            // Consumes the transfer-out detail stream to its end for logging.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "GetIctTransferOutOriDetailList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "-----------------------------------------------------------");
            // Returns the position to 0; the caller depends on this step.
            rep.Seek(0, SeekOrigin.Begin);

            return rep;
        }

        /// <summary>
        /// 转库出库单主体
        /// </summary>
        public override Stream GetIctTransferOutOriMasterList(IctTransferOutOriMasterRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "GetIctTransferOutOriMasterList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "-----------------------------------------------------------");
 

            // Transfer-out master request handled by the base method; only the logging around it
            // differs from the base behaviour.
            var rep= base.GetIctTransferOutOriMasterList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "-----------------------------------------------------------");
            // Logs the full master response; a failure while reading the stream propagates to the
            // caller, and no stream is returned.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "GetIctTransferOutOriMasterList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "-----------------------------------------------------------");

            // Rewinds the stream consumed by the read above.
            rep.Seek(0, SeekOrigin.Begin);
            return rep;
        }

        /// <summary>
        /// 获取促销特价信息
        /// </summary>
        public override Stream GetPostSpecPriceList(PostSpecPriceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "GetPostSpecPriceList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "-----------------------------------------------------------");
            

            // Special-price list comes straight from the base method.
            var rep= base.GetPostSpecPriceList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "-----------------------------------------------------------");
            // Reads the price-list response to its end so it can be written to the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "GetPostSpecPriceList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "-----------------------------------------------------------");
            // Resets the position so the caller reads the price list from the beginning.
            rep.Seek(0, SeekOrigin.Begin);

            return rep;
        }

        /// <summary>
        /// 获取当前登录操作员所属机构或操作员信息
        /// </summary>
        public override Stream GetSatOperatorList(SatOperatorRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "GetSatOperatorList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "-----------------------------------------------------------");
            

            // Operator-list request goes to the base method after its JSON has been logged.
            var rep= base.GetSatOperatorList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "-----------------------------------------------------------");
            // Logs the operator-list response in full.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "GetSatOperatorList  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "-----------------------------------------------------------");
            // Rewinds after the logging read, as the caller expects the stream at its start.
            rep.Seek(0, SeekOrigin.Begin);

            return rep;
        }

        /// <summary>
        /// 获取操作员
        /// </summary>
        public override Stream GetSatOperator(SatOperatorRequest1 req)
        {
            // This override takes SatOperatorRequest1, a different request type from
            // GetSatOperatorList, and logs it the same way.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "GetSatOperator  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "-----------------------------------------------------------");
            

            // Single-operator lookup delegated to the base method.
            var rep= base.GetSatOperator(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "-----------------------------------------------------------");
            // Reads and logs the base response before it is handed back.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "GetSatOperator  local ,response:" + (new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "-----------------------------------------------------------");
            // Undoes the position change made by the read above.
            rep.Seek(0, SeekOrigin.Begin);

            return rep;
        }

        /// <summary>
        /// Logs the request and calls the base method, but unlike the other overrides it writes no
        /// response block. The stream is returned unread.
        /// </summary>
        public override Stream GetSatOperGrantList(SatOperGrantRequest req) {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperGrantList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperGrantList:", "GetSatOperGrantList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperGrantList:", "-----------------------------------------------------------");



            var rep = base.GetSatOperGrantList(req);

            // No read has moved rep here, so this only changes anything if the base left the
            // position away from 0. It still ensures the caller starts at byte 0.
            rep.Seek(0, SeekOrigin.Begin);

            return rep;
        }


        /// <summary>
        /// System-list download wrapped like the other logging overrides, with the log, call, log
        /// and rewind steps written back to back.
        /// </summary>
        public override Stream GetSystSystemList(SystSystemRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "GetSystSystemList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "-----------------------------------------------------------");
            // The base call happens between the two log blocks, so the request and response
            // entries bracket it in the log.
            var rep= base.GetSystSystemList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "-----------------------------------------------------------");
            // Consumes the system-list stream to its end for the response log line.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "GetSystSystemList  local  ,response: "+(new StreamReader(rep).ReadToEnd()));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSystSystemList:", "-----------------------------------------------------------");
            // Needed for the caller to read the system list after the logging read.
            rep.Seek(0, SeekOrigin.Begin);
            return rep;
        }

        
    }
}
