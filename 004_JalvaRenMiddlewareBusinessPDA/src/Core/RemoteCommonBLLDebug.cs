/*
 * Wraps each remote PDA data call from RemoteCommonBLL with logging of the request and the
 * response. Every method follows the same order: it writes the request, serialized to JSON,
 * between two separator lines under a "PDA:<method>:" tag. It then calls the base method of the
 * same name and reads the returned stream to its end to log the response text. Finally it rewinds
 * the stream to position 0 so the caller can read the same bytes again. None of the methods is
 * marked override, so calls made through a RemoteCommonBLL-typed reference do not reach this
 * logging.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;
using Newtonsoft.Json;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Business.PDA.Core
{
     //可这样实现调试输出
    public partial class RemoteCommonBLLDebug : RemoteCommonBLL
    {
        /// <summary>
        /// Returns the same Stream instance that base.GetRowVersion produced. The only side effects
        /// are the log entries and moving the stream's position, which ends back at 0.
        /// </summary>
        public Stream GetRowVersion(DownStampRequset req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:", "-----------------------------------------------------------");
            // SerializeObject is evaluated before WriteText is called, so the request is
            // serialized on every call. A null req is written as the text "null" rather than
            // failing.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:", "GetRowVersion  Remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:", "-----------------------------------------------------------");
            // If the base call throws, the exception propagates unchanged. The log then holds only
            // the request block, with no response block after it.
            Stream _result = base.GetRowVersion(req);           
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:", "-----------------------------------------------------------");
            // ReadToEnd leaves the stream positioned at its end. For example, a 120-byte response
            // stream is at position 120 after this line. The StreamReader is left undisposed
            // because disposing it would also close the stream being returned.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:", "GetRowVersion  Remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            // The rewind before this return requires a seekable stream. With a 120-byte response,
            // the caller now starts reading at byte 0 instead of getting an empty read at byte
            // 120.
            return _result;
        }
        /// <summary>
        /// Follows the same log, call and rewind steps as GetRowVersion, but takes
        /// DownStampRequset2 and logs under its own "PDA:GetRowVersion2:" tag, so its entries can
        /// be told apart from the first version's.
        /// </summary>
        public Stream GetRowVersion2(DownStampRequset2 req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "-----------------------------------------------------------");     
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "GetRowVersion2  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "-----------------------------------------------------------");
            // The response is captured in a local variable rather than returned directly, because
            // it must be read for the log and rewound first.
            Stream _result = base.GetRowVersion2(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "-----------------------------------------------------------");
            // The whole body is decoded to text by StreamReader's default encoding detection, so
            // the log shows the full response regardless of its size.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "GetRowVersion2  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetRowVersion2:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitBranchInfoRequest to the base branch-list call, returning the base
        /// stream rewound to 0.
        /// </summary>
        public Stream GetBitBranchInfoList(BitBranchInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoList:", "GetBitBranchInfoList  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoList:", "-----------------------------------------------------------");
            // The rewind after logging assumes nothing else reads this stream between the base
            // call and the return.
            Stream _result = base.GetBitBranchInfoList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoList:", "-----------------------------------------------------------");
            // Reading to the end happens inside the argument expression, before WriteText runs.
            // This is why the Seek below is needed even if the log writer ignores the text.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoList:", "GetBitBranchInfoList  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitClientInfoRequest to the base client-list call. It returns the base
        /// stream rewound to 0.
        /// </summary>
        public Stream GetBitClientInfoList(BitClientInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "GetBitClientInfoList  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "-----------------------------------------------------------");
            // A null stream from the base call would make the StreamReader constructor below throw
            // before the response is logged.
            Stream _result = base.GetBitClientInfoList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "-----------------------------------------------------------");
            // The separator lines written before and after this entry bracket the response text,
            // so a multi-line body stays visibly grouped in the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "GetBitClientInfoList  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitClientInfoList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitCustPriceRequest to the base customer-price call. It returns the
        /// base stream rewound to 0.
        /// </summary>
        public Stream GetBitCustPriceList(BitCustPriceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "GetBitCustPriceList  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "-----------------------------------------------------------");
            Stream _result = base.GetBitCustPriceList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "-----------------------------------------------------------");
            // The full response text is concatenated into one string in memory before being
            // written, so a large price list costs that memory on every call.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "GetBitCustPriceList  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitCustPriceList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitItemBarcodeRequest to the base barcode-list call. It returns the
        /// base stream rewound to 0.
        /// </summary>
        public Stream GetBitItemBarcodeList(BitItemBarcodeRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "GetBitItemBarcodeList  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "-----------------------------------------------------------");
            // The request block written above is complete before this call starts, so a slow or
            // hanging base call still leaves the request visible in the log.
            Stream _result = base.GetBitItemBarcodeList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "GetBitItemBarcodeList  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemBarcodeList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitItemInfoRequest to the base item-info call. It returns the base
        /// stream rewound to 0.
        /// </summary>
        public Stream GetBitItemInfoList(BitItemInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "GetBitItemInfoList  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "-----------------------------------------------------------");
            Stream _result = base.GetBitItemInfoList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "-----------------------------------------------------------");
            // After this read, the stream position equals the stream length. The Seek below must
            // therefore stay after this line, not before it.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "GetBitItemInfoList  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemInfoList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards ItemInfoRequest, rather than a Bit-prefixed request type, to the base
        /// GetAllItemInfoList. It returns the base stream rewound to 0.
        /// </summary>
        public Stream GetAllItemInfoList(ItemInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "GetAllItemInfoList  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "-----------------------------------------------------------");
            // Whatever the base call returns for the full item list is read in one piece here for
            // logging, so its whole size passes through memory once.
            Stream _result = base.GetAllItemInfoList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "GetAllItemInfoList  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAllItemInfoList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitItemPriceRequest to the base item-price call. It returns the base
        /// stream rewound to 0.
        /// </summary>
        public Stream GetBitItemPriceList(BitItemPriceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "GetBitItemPriceList  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "-----------------------------------------------------------");
            Stream _result = base.GetBitItemPriceList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "-----------------------------------------------------------");
            // If this read throws, for example on a closed stream, the exception propagates and
            // the closing separator for the response block is not written.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "GetBitItemPriceList  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemPriceList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitItemSmpriceRequest to the base GetBitItemSmpriceList. It returns
        /// the base stream rewound to 0.
        /// </summary>
        public Stream GetBitItemSmpriceList(BitItemSmpriceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "GetBitItemSmpriceList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "-----------------------------------------------------------");
            Stream _result = base.GetBitItemSmpriceList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "-----------------------------------------------------------");
            // Only the response text matters here. The request was already logged in full before
            // the base call.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "GetBitItemSmpriceList  remote ,req:,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSmpriceList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitItemStockRequest to the base stock-list call. It returns the base
        /// stream rewound to 0.
        /// </summary>
        public Stream GetBitItemStockList(BitItemStockRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "GetBitItemStockList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "-----------------------------------------------------------");
            // Stock data is read twice in total from this one stream: once here for the log and
            // once by the caller after the rewind.
            Stream _result = base.GetBitItemStockList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "GetBitItemStockList  remote,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemStockList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitItemSupRequest to the base GetBitItemSupList. It returns the base
        /// stream rewound to 0.
        /// </summary>
        public Stream GetBitItemSupList(BitItemSupRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "GetBitItemSupList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "-----------------------------------------------------------");
            // The request object is passed to the base call as received. Serializing it for the
            // log above does not change it.
            Stream _result = base.GetBitItemSupList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "GetBitItemSupList  remote ,req:,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemSupList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitItemUnitRequest to the base unit-list call. It returns the base
        /// stream rewound to 0.
        /// </summary>
        public Stream GetBitItemUnitList(BitItemUnitRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "GetBitItemUnitList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "-----------------------------------------------------------");
            Stream _result = base.GetBitItemUnitList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "-----------------------------------------------------------");
            // The "PDA:GetBitItemUnitList:" tag on all six entries is what ties this call's
            // request and response blocks together in a shared log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "GetBitItemUnitList  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitItemUnitList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitPaymentInfoRequest to the base payment-info call. It returns the
        /// base stream rewound to 0.
        /// </summary>
        public Stream GetBitPaymentInfoList(BitPaymentInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "GetBitRegionInfoList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "-----------------------------------------------------------");
            // The log entries use AllowLogType.Pda in every method of this class, so all of them
            // share the same category in the log writer.
            Stream _result = base.GetBitPaymentInfoList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "-----------------------------------------------------------");
            // The response is logged under the payment-info tag, matching the tag used for the
            // request block above.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "GetBitPaymentInfoList  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitPaymentInfoList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            return _result;
        }

        /// <summary>
        /// Logs and forwards BitRegionInfoRequest to the base region-list call. It returns the base
        /// stream rewound to 0.
        /// </summary>
        public Stream GetBitRegionInfoList(BitRegionInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "GetBitRegionInfoList  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "-----------------------------------------------------------");
            // As in every other method here, the result is held until it has been logged and
            // rewound, and only then returned.
            Stream _result = base.GetBitRegionInfoList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "GetBitRegionInfoList  remote ,response:" + new StreamReader(_result).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitRegionInfoList:", "-----------------------------------------------------------");
            //设置位置
            _result.Seek(0, SeekOrigin.Begin);
            // The caller receives the same stream object it would get from the base method,
            // positioned at 0, with the response bytes unchanged.
            return _result;
        }
    }
}
