/*
 * Wraps the inherited remote list downloads so that each call leaves a request and response trace
 * in the Pda log. Each method follows the same steps. It logs the request as JSON between two
 * separator lines, calls the base implementation, and reads the returned stream to its end to log
 * the body between two more separators. It then rewinds the stream to position 0 and returns it.
 * No instance state is kept; the only shared piece is LogWriter.Current, and each method passes
 * its own tag string on all of its writes.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using Newtonsoft.Json;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    /// <summary>
    /// Remote应用中心，统一除对PDA-MASTER的调用，为调试时输出调试日志辅助定位问题
    /// </summary>
    public partial class RemoteCommonBLLDebug : RemoteCommonBLL
    {
        /// <summary>
        ///客户主表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetBitSupcustInfoList(BitSupcustInfoRequest req)
        {
            // The request block is three writes with the same tag: a separator, the serialized
            // request, and another separator. The response block further down has the same shape,
            // so one call shows up as two framed blocks.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "-----------------------------------------------------------");
            // JsonConvert.SerializeObject turns the whole request into JSON text. A null req
            // becomes the literal text null rather than an exception, so this line is still
            // written.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "GetBitSupcustInfoList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "-----------------------------------------------------------");
            // This method is not declared override, so it only hides the base member. Code holding
            // a RemoteCommonBLL-typed reference calls the base method directly, and none of this
            // logging happens for it.
            Stream result = base.GetBitSupcustInfoList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "-----------------------------------------------------------");
            // ReadToEnd reads from the stream's current position to its end and leaves the
            // position there. The StreamReader is deliberately not disposed, because disposing it
            // would close result, which is still returned. A null result makes the StreamReader
            // constructor throw ArgumentNullException after only the request block has been
            // logged.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "GetBitSupcustInfoList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitSupcustInfoList:", "-----------------------------------------------------------");
            // Rewinding is what lets the caller see the body that was just logged. Example: a
            // 120-byte response sits at position 120 after ReadToEnd, and without this the caller
            // would read nothing. A non-seekable stream would throw NotSupportedException here,
            // after the response was already logged.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 采购订单明细表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCotPurchaseOrderDetailList(CotPurchaseOrderDetailRequest req)
        {
            // Same framing as the customer method, under this method's own tag, so entries for
            // this download can be picked out of the Pda log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "GetCotPurchaseOrderDetailList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "-----------------------------------------------------------");
            // If the base call throws, the exception passes straight through. The log then holds
            // this call's request block with no response block after it, which marks a call that
            // failed.
            Stream result = base.GetCotPurchaseOrderDetailList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "-----------------------------------------------------------");
            // The whole response is buffered into one string before it is written. Memory use for
            // this step grows with the size of the returned detail list.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "GetCotPurchaseOrderDetailList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderDetailList:", "-----------------------------------------------------------");
            // Rewinds the position that ReadToEnd moved to the end, so the caller's read starts at
            // the first byte.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 采购订单抬头表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCotPurchaseOrderMasterList(CotPurchaseOrderMasterRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "-----------------------------------------------------------");
            // The request text is the serialized request object, so every property of the request
            // appears in the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "GetCotPurchaseOrderMasterList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "-----------------------------------------------------------");
            // The base call's result is held here, and it is the very stream object that is
            // returned below.
            Stream result = base.GetCotPurchaseOrderMasterList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "-----------------------------------------------------------");
            // Reading starts wherever the base left the position. If that were not 0, the log
            // would show only the bytes after it, while the Seek below would still hand the caller
            // the whole stream from byte 0.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "GetCotPurchaseOrderMasterList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotPurchaseOrderMasterList:", "-----------------------------------------------------------");
            // Position 0 is set unconditionally, whatever position the stream had when the base
            // returned it.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 销售订单明细表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCotSalesOrderOriDetailList(CotSalesOrderOriDetailRequest req)
        {
            // Sales order detail download, logged under its own tag with the same request and
            // response framing.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "GetCotSalesOrderOriDetailList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "-----------------------------------------------------------");
            // The request object is passed to the base unchanged, so the logged JSON is exactly
            // what the base receives.
            Stream result = base.GetCotSalesOrderOriDetailList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "-----------------------------------------------------------");
            // The response is read as text; StreamReader decodes it as UTF-8 unless the stream
            // starts with a byte order mark for another encoding.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "GetCotSalesOrderOriDetailList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriDetailList:", "-----------------------------------------------------------");
            // Without this rewind, the caller would get an already-drained stream and an empty
            // result.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 销售订单抬头表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCotSalesOrderOriMasterList(CotSalesOrderOriMasterRequest req)
        {
            // Sales order header download, with the same four-part sequence: log the request, call
            // the base, log the response, rewind.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "GetCotSalesOrderOriMasterList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "-----------------------------------------------------------");
            // The logging adds no error handling, so any failure from the base reaches the caller
            // as it was thrown.
            Stream result = base.GetCotSalesOrderOriMasterList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "-----------------------------------------------------------");
            // Because the body is read before returning, the caller receives its stream only after
            // the full response has been read into memory once.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "GetCotSalesOrderOriMasterList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotSalesOrderOriMasterList:", "-----------------------------------------------------------");
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 盘点初始表明细表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetIctCheckInitList(IctCheckInitRequest req)
        {
            // Stock-count initial detail download, logged under its own tag.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "GetIctCheckInitList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "-----------------------------------------------------------");
            // The result still belongs to the caller, which must close it; this method never
            // disposes it.
            Stream result = base.GetIctCheckInitList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "-----------------------------------------------------------");
            // The log line concatenates the entire body, so a large count list makes a single long
            // log entry.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "GetIctCheckInitList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctCheckInitList:", "-----------------------------------------------------------");
            // The rewind must come after the ReadToEnd above; reversing the two would leave the
            // stream at its end for the caller.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 出库抬头表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetIctDeliveryMasterList(IctDeliveryMasterRequest req)
        {
            // Delivery header download. The second and third write arguments are fixed text plus
            // the JSON, with nothing else taken from req.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "GetIctDeliveryMasterList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "-----------------------------------------------------------");
            // The call and its logging run sequentially on the calling thread; the method returns
            // only after the base has finished.
            Stream result = base.GetIctDeliveryMasterList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "-----------------------------------------------------------");
            // This is the step that consumes the stream; everything after it depends on Seek to
            // undo that.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "GetIctDeliveryMasterList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryMasterList:", "-----------------------------------------------------------");
            // Restores position 0 before the stream leaves this method.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 出库明细表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetIctDeliveryDetailList(IctDeliveryDetailRequest req)
        {
            // Delivery detail download, same pattern under its own tag.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "GetIctDeliveryDetailList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "-----------------------------------------------------------");
            // Whatever stream type the base returns is passed back unchanged, apart from its
            // position.
            Stream result = base.GetIctDeliveryDetailList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "-----------------------------------------------------------");
            // The StreamReader stays unreferenced after this line but keeps no handle that would
            // close result.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "GetIctDeliveryDetailList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctDeliveryDetailList:", "-----------------------------------------------------------");
            // A stream that cannot seek fails here rather than in ReadToEnd.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 调拨出库明细表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetIctTransferOutOriDetailList(IctTransferOutOriDetailRequest req)
        {
            // Transfer-out detail download, framed the same way.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "GetIctTransferOutOriDetailList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "-----------------------------------------------------------");
            // Logging both before and after the call brackets the time spent in the base call
            // between the two blocks.
            Stream result = base.GetIctTransferOutOriDetailList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "-----------------------------------------------------------");
            // An empty response logs the prefix with nothing after it, and the rewind below is
            // then a no-op at position 0.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "GetIctTransferOutOriDetailList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriDetailList:", "-----------------------------------------------------------");
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 调拨出库单表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetIctTransferOutOriMasterList(IctTransferOutOriMasterRequest req)
        {
            // Transfer-out header download, framed the same way under its own tag.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "GetIctTransferOutOriMasterList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "-----------------------------------------------------------");
            // The result is returned exactly as the base produced it, apart from the position
            // reset.
            Stream result = base.GetIctTransferOutOriMasterList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "GetIctTransferOutOriMasterList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetIctTransferOutOriMasterList:", "-----------------------------------------------------------");
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 价格档表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPostSpecPriceList(PostSpecPriceRequest req)
        {
            // Price table download. A request with no set properties still logs its JSON form,
            // with default values shown.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "GetPostSpecPriceList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "-----------------------------------------------------------");
            // The base call is made exactly once; the logging adds no retry.
            Stream result = base.GetPostSpecPriceList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "-----------------------------------------------------------");
            // Large price tables are written in full, since no truncation is applied before
            // logging.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "GetPostSpecPriceList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPostSpecPriceList:", "-----------------------------------------------------------");
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// 物流员
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSatOperatorList(SatOperatorRequest req)
        {
            // The tag passed here differs from the method name used in the request text on the
            // next line. The response line below uses the method name, so search by tag to find
            // both halves.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "GetSatOperator  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "-----------------------------------------------------------");
            // This overload takes SatOperatorRequest, while GetSatOperator below takes
            // SatOperatorRequest1; each forwards to the base method of the same name.
            Stream result = base.GetSatOperatorList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "-----------------------------------------------------------");
            // The response is read and logged in the same way as in the other methods.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "GetSatOperatorList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperatorList:", "-----------------------------------------------------------");
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// 物流员
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSatOperator(SatOperatorRequest1 req)
        {
            // Separate entry point with its own request type and tag, logged the same way as the
            // list variant above.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "GetSatOperator  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "-----------------------------------------------------------");
            // This forwards to base.GetSatOperator, not to the list method above.
            Stream result = base.GetSatOperator(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "-----------------------------------------------------------");
            // Reading here drains the stream before the rewind two writes later.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "GetSatOperator  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperator:", "-----------------------------------------------------------");
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// 用户权限
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSatOperGrantList(SatOperGrantRequest req)
        {
            // Operator permission download, the last method using this pattern.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperGrantList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperGrantList:", "GetSatOperGrantList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperGrantList:", "-----------------------------------------------------------");
            // The result from the base is held and then logged.
            Stream result = base.GetSatOperGrantList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperGrantList:", "-----------------------------------------------------------");
            // The full permission payload is written to the Pda log as text.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperGrantList:", "GetSatOperGrantList  remote ,response:" + new StreamReader(result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSatOperGrantList:", "-----------------------------------------------------------");
            // Returned at position 0 so the caller reads the full payload.
            result.Seek(0, SeekOrigin.Begin);
            return result;
        }
    }
}
