/*
 * Wraps the PDA download calls of LocalCommonBLL with Pda-category logging for local debugging.
 * Each wrapper writes the request, serialized to JSON, between two separator lines. It then passes
 * the same request object to the base-class method of the same name and takes back a Stream. Every
 * wrapper except GetBitBranchInfoList then logs the full response body. All of them rewind the
 * stream to position 0 before returning it. The wrappers keep no state of their own; the only
 * shared state is the lazily created singleton held in a static field.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using Newtonsoft.Json;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    //本地调试类
    public partial class LocalCommonBLLDebug:LocalCommonBLL
    {
        /// <summary>
        /// Backing field for Instance. It stays null until Instance is first read. After that,
        /// every later read returns the object stored here, because the field is static and is
        /// never reset in this class.
        /// </summary>
        private static LocalCommonBLLDebug instanse = null;
        //获取单例
        public static LocalCommonBLLDebug Instance
        {
            // The property takes no arguments and never returns null: it either creates the
            // instance or returns the one already stored.
            get
            {
                // On the first call the field is null, so one LocalCommonBLLDebug is constructed
                // and kept. Every later call skips this branch and gets that same object, so any
                // state inherited from LocalCommonBLL is shared by all callers that go through
                // Instance.
                if (instanse == null)
                {
                    // Uses the implicit parameterless constructor, which also runs
                    // LocalCommonBLL's parameterless constructor before the object is stored.
                    instanse = new LocalCommonBLLDebug();
                }
                // Returns whichever instance is in the field, whether it was created on this call
                // or an earlier one.
                return instanse;
            }
        }
        #region pda相关接口

        //读取版本表接口
        //进行调试类
        public Stream GetRowVersion(DownStampRequset req)
        {
            
            // The separator lines bracket the request entry so it stands out in the Pda log.
            // Json.NET serializes the request, so a null req is written as the text null rather
            // than throwing here.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:","-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:", "GetRowVersion  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:", "-----------------------------------------------------------");

            // The request is forwarded unchanged, and the base method alone builds the response
            // stream. If the base throws, the exception propagates to the caller after the request
            // has already been logged, and no response entry is written.
            Stream response = base.GetRowVersion(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:", "-----------------------------------------------------------");
            // ReadToEnd reads the whole body into a string for the log and leaves the stream
            // positioned at its end. The StreamReader is never disposed. Disposing it would, by
            // default, also close the underlying stream, and that stream still has to be seeked
            // and returned.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:","GetRowVersion  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:", "-----------------------------------------------------------");

            // Rewinds the stream, because the read for the log moved the position to the end.
            // Without this, the caller would read an empty body. This needs a seekable stream; a
            // non-seekable one makes Seek throw NotSupportedException.
            response.Seek(0, SeekOrigin.Begin);
            // The same stream object that the base returned is handed back to the caller, now
            // positioned at its first byte.
            return response;
        }
        //读取版本表接口(新)
        //进行调试类
        public Stream GetRowVersion2(DownStampRequset2 req)
        {
            // Same request-log block as GetRowVersion, but under its own GetRowVersion2 tag so
            // entries from the two calls can be told apart.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "GetRowVersion2  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "-----------------------------------------------------------");

            // Forwards the DownStampRequset2 request to the matching base method. The flow is
            // otherwise identical to GetRowVersion: log, call, read, rewind.
            Stream response =  base.GetRowVersion2(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "-----------------------------------------------------------");
            // Reading the body here consumes the stream. The Seek that follows is what makes the
            // data readable again for the caller.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "GetRowVersion2  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "-----------------------------------------------------------");

            // Example: if the body is 300 bytes, ReadToEnd leaves Position at 300, and Seek(0,
            // SeekOrigin.Begin) sets it back to 0, so the caller reads all 300 bytes.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //机构列表
        //进行调试类
        public Stream GetBitBranchInfoList(BitBranchInfoRequest req)
        {
            // Only the request is logged for this call. No response block follows the base call
            // below.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoList:", "GetBitBranchInfoList  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoList:", "-----------------------------------------------------------");

           // The response is not read before the Seek, so the body never appears in the log for
           // this method.
           Stream response = base.GetBitBranchInfoList(req);

           // The stream is still rewound even though nothing here read it. The caller starts from
           // byte 0 wherever the base left the position, and a non-seekable stream still makes
           // this Seek throw.
           response.Seek(0, SeekOrigin.Begin);
           return response;
        }
        //客户信息表
        //进行调试类
        public Stream GetBitClientInfoList(BitClientInfoRequest req)
        {
            // Each wrapper writes its request entry before calling the base, so a failure inside
            // the base still leaves the request in the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "GetBitClientInfoList  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "-----------------------------------------------------------");

            // Passes the client-info request straight through; this wrapper does no filtering or
            // checking of its own.
            Stream response = base.GetBitClientInfoList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "-----------------------------------------------------------");
            // The whole body goes into the log as one string, so a very large response produces an
            // equally large log entry.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "GetBitClientInfoList  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "-----------------------------------------------------------");

            // Restores position 0 after the logging read; the caller must not assume the stream
            // was read only once.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //客户特价表
        //进行调试类
        public Stream GetBitCustPriceList(BitCustPriceRequest req)
        {
            // Same three-line request block; the tag names the method so each entry can be traced
            // to its call.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "GetBitCustPriceList  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "-----------------------------------------------------------");

            // The special-price request is forwarded unchanged, and the returned stream is the
            // base's own object, not a copy.
            Stream response = base.GetBitCustPriceList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "-----------------------------------------------------------");
            // Reads the body to the end for the log, leaving the position at its end until the
            // Seek below.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "GetBitCustPriceList  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "-----------------------------------------------------------");

            // Without this rewind, the caller of GetBitCustPriceList would get a stream already at
            // its end.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //商品条码表
        //进行调试类
        public Stream GetBitItemBarcodeList(BitItemBarcodeRequest req)
        {
            // Logs the barcode request before forwarding it, following the same order as the
            // wrappers above.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "GetBitItemBarcodeList  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "-----------------------------------------------------------");

            // Result comes directly from the base implementation; this class only observes it.
            Stream response = base.GetBitItemBarcodeList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "-----------------------------------------------------------");
            // Reading the body here is a side effect on the shared stream; its position must be
            // reset before returning.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "GetBitItemBarcodeList  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "-----------------------------------------------------------");

            // Rewind so the caller reads the barcode data from its first byte.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        //商品资料表
        //进行调试类
        public Stream GetBitItemInfoList(BitItemInfoRequest req)
        {
            // Request logged first, so the log order is always request entry, then response entry,
            // for a successful call.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "GetBitItemInfoList  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "-----------------------------------------------------------");

            // Forwarded as is; any paging or filter fields in the request are left for the base to
            // handle.
            Stream response = base.GetBitItemInfoList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "-----------------------------------------------------------");
            // The log line holds the full body text decoded by StreamReader, which detects the
            // encoding or falls back to UTF-8.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "GetBitItemInfoList  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "-----------------------------------------------------------");

            // Reset to the start for the caller after the logging read.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //商品资料表(全)
        //进行调试类
        public Stream GetAllItemInfoList(ItemInfoRequest req)
        {
            // The full item list uses the ItemInfoRequest type rather than a Bit-prefixed request,
            // but it is logged in the same way.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "GetAllItemInfoList  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "-----------------------------------------------------------");

            // Delegates to base.GetAllItemInfoList; the log-and-rewind steps around it are the
            // same as in the other wrappers.
            Stream response = base.GetAllItemInfoList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "-----------------------------------------------------------");
            // The body of this call can be larger than the other lists, and all of it is copied
            // into one log entry.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "GetAllItemInfoList  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "-----------------------------------------------------------");

            // Needed because ReadToEnd above left the stream at its end.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //客户售价表
        //进行调试类
        public Stream GetBitItemPriceList(BitItemPriceRequest req)
        {
            // Same request-log pattern for the price list.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "GetBitItemPriceList  local ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "-----------------------------------------------------------");

            // Forwarded unchanged to the base implementation.
            Stream response = base.GetBitItemPriceList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "-----------------------------------------------------------");
            // Drains the stream into the log; the position ends up equal to the body length.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "GetBitItemPriceList  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "-----------------------------------------------------------");

            // Moves the position back to 0 so the returned stream is readable from the start.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //商品末次价表
        //进行调试类
        public Stream GetBitItemSmpriceList(BitItemSmpriceRequest req)
        {
            // The request entry's text differs a little from the other wrappers, but the JSON
            // payload is produced the same way.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "GetBitItemSmpriceList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "-----------------------------------------------------------");

            // Forwards the last-price request to the base.
            Stream response = base.GetBitItemSmpriceList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "-----------------------------------------------------------");
            // Logs only the response body; the req label in the text is followed by no request
            // data.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "GetBitItemSmpriceList  local ,req:" + ",response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "-----------------------------------------------------------");

            // Rewind after logging, as in every wrapper that reads the body.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //商品库存表
        //进行调试类
        public Stream GetBitItemStockList(BitItemStockRequest req)
        {
            // Logs the stock request before the base call.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "GetBitItemStockList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "-----------------------------------------------------------");

            // Stock data is produced by the base; this wrapper only logs it.
            Stream response = base.GetBitItemStockList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "-----------------------------------------------------------");
            // Reading here consumes the stream until the Seek below restores it.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "GetBitItemStockList  local,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "-----------------------------------------------------------");

            // Returns the stream at position 0 so the caller sees the whole stock body.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //商品供应商表
        //进行调试类
        public Stream GetBitItemSupList(BitItemSupRequest req)
        {
            // Logs the supplier request.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "GetBitItemSupList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "-----------------------------------------------------------");

            // Passed through unchanged to the base.
            Stream response = base.GetBitItemSupList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "-----------------------------------------------------------");
            // Logs only the response body after a req label that carries no request data.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "GetBitItemSupList  local ,req:" + ",response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "-----------------------------------------------------------");

            // Rewind required after the logging read.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //商品计量单位表
        //进行调试类
        public Stream GetBitItemUnitList(BitItemUnitRequest req)
        {
            // Logs the unit request before delegating.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "GetBitItemUnitList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "-----------------------------------------------------------");

            // The base builds the unit-list stream.
            Stream response = base.GetBitItemUnitList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "-----------------------------------------------------------");
            // Full body copied into the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "GetBitItemUnitList  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "-----------------------------------------------------------");

            // Position reset to 0 for the caller.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //付款方式表
        //进行调试类
        public Stream GetBitPaymentInfoList(BitPaymentInfoRequest req)
        {
            // This entry is filed under the GetBitPaymentInfoList tag. Its text is a label only
            // and does not change which base method is called.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "GetBitRegionInfoList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "-----------------------------------------------------------");

            // Calls base.GetBitPaymentInfoList with the same request object.
            Stream response = base.GetBitPaymentInfoList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "-----------------------------------------------------------");
            // Logs the payment-method body, leaving the stream at its end.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "GetBitPaymentInfoList  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "-----------------------------------------------------------");

            // Rewinds so the payment data can be read again by the caller.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }
        //地区信息表
        //进行调试类
        public Stream GetBitRegionInfoList(BitRegionInfoRequest req)
        {
            // Logs the region request, the last of the wrappers.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "GetBitRegionInfoList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "-----------------------------------------------------------");

            // Forwarded unchanged to the base region-list method.
            Stream response = base.GetBitRegionInfoList(req);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "-----------------------------------------------------------");
            // Body read into the log; the stream is left undisposed and open.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "GetBitRegionInfoList  local ,response:" + new StreamReader(response).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "-----------------------------------------------------------");

            // Final rewind so the region stream is returned ready to read from its first byte.
            response.Seek(0, SeekOrigin.Begin);
            return response;
        }

        #endregion
}
}
