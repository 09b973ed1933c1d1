/*
 * Wraps a set of PDA and self-buy service calls of RemoteCommonBLL with debug logging. Each method
 * writes the serialized request to the Pda log channel between separator lines, then calls the
 * base class's implementation of the same name. Most methods also write the whole response body to
 * the log. In those, the returned Stream is read to its end by a StreamReader and then rewound to
 * position zero, so the caller gets the body from its start. A few methods log only the request
 * and hand back the base result unread. The methods share no state, and all logging goes through
 * LogWriter.Current.
 */
using System.IO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    public partial class RemoteCommonBLLDebug : RemoteCommonBLL
    {
        /// <summary>
        /// Logs the request, calls the base refresh of recheck status, logs the response text and
        /// returns the same stream rewound. The response-logging methods below repeat this
        /// sequence, so the notes on this method apply to them as well.
        /// </summary>
        public Stream SsPrRefreshRecheckStatus(SsPrRefreshRecheckStatusRequest req)
        {
            // The separator lines written before and after each payload mark where one request or
            // response begins and ends in the Pda log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "-----------------------------------------------------------");
            // The request is turned into JSON with Newtonsoft.Json before it is concatenated, so
            // the log shows its property values rather than a type name. A null request serializes
            // to the text null.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "SsPrRefreshRecheckStatus  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "-----------------------------------------------------------");
            // The base call does the real work; everything else in this method only observes its
            // input and output. An exception from it propagates unchanged, and then neither the
            // response log lines nor the rewind run.
            var res = base.SsPrRefreshRecheckStatus(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "-----------------------------------------------------------");
            // ReadToEnd consumes the stream from its current position to the end, so the logged
            // text is the whole body only if the base call returns the stream positioned at its
            // start. The StreamReader is not disposed, which leaves the underlying stream open for
            // the caller.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "SsPrRefreshRecheckStatus  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "-----------------------------------------------------------");
            // After ReadToEnd the position sits at the end of the stream, and without this rewind
            // the caller would read zero bytes. Seek needs a seekable stream such as a
            // MemoryStream and throws NotSupportedException otherwise. Rewinding to zero also
            // assumes the body started at position zero.
            res.Seek(0, SeekOrigin.Begin);
            return res;
        }
        /// <summary>
        /// Runs the same log, delegate, log and rewind sequence for the order and pay information
        /// request carried by a MiniProgramRequest.
        /// </summary>
        public Stream GetOrderInfoAndPayInfo(MiniProgramRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "GetOrderInfoAndPayInfo  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "-----------------------------------------------------------");
            var res = base.GetOrderInfoAndPayInfo(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "GetOrderInfoAndPayInfo  remote  ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOrderInfoAndPayInfo:", "-----------------------------------------------------------");
            res.Seek(0, SeekOrigin.Begin);
            return res;
        }
        /// <summary>
        /// Item count query: logs the BitItemInfoRequest4 as JSON, delegates to the base, then logs
        /// and rewinds the response like the other full-logging methods.
        /// </summary>
        public Stream GetItemCount(BitItemInfoRequest4 req)
        {

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemCount:", "GetItemCount  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemCount:", "-----------------------------------------------------------");
            // res holds the Stream returned by the base, and that same instance is read for the
            // log and then handed back.
            var res = base.GetItemCount(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemCount:", "GetItemCount  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemCount:", "-----------------------------------------------------------");
            // Rewinds after the response was read into the log, so the caller still receives the
            // full body.
            res.Seek(0, SeekOrigin.Begin);
            return res;
        }
        /// <summary>
        /// Logs only the request. The response stream from the base call is returned without being
        /// read, so its position is whatever the base implementation left, and no rewind is needed.
        /// </summary>
        public Stream GetItemListByItemNo(BitItemInfoRequest3 req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemListByItemNo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemListByItemNo:", "GetItemCount  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemListByItemNo:", "-----------------------------------------------------------");
            // Because nothing reads the stream here, the response body never appears in the Pda
            // log for this call.
            return base.GetItemListByItemNo(req);
        }
        /// <summary>
        /// Count query for warehouse item prices, with both request and response written to the log
        /// before the stream is rewound and returned.
        /// </summary>
        public Stream GetWarehouseItemPriceCount(WarehouseItemPriceCountRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "GetWarehouseItemPriceCount  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "-----------------------------------------------------------");
            var res = base.GetWarehouseItemPriceCount(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "GetWarehouseItemPriceCount  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "-----------------------------------------------------------");
            res.Seek(0, SeekOrigin.Begin);
            return res;
        }

        /// <summary>
        /// Fetches warehouse item prices with request-only logging, and the stream passes through
        /// untouched.
        /// </summary>
        public Stream GetWarehouseItemPrice(WarehouseItemPriceRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetWarehouseItemPrice:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetWarehouseItemPrice:", "GetWarehouseItemPrice  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetWarehouseItemPrice:", "-----------------------------------------------------------");
            return base.GetWarehouseItemPrice(req);

        }
        /// <summary>
        /// Request-only logging around the base supplier lookup for items; the caller reads the
        /// stream directly as the base produced it.
        /// </summary>
        public Stream GetItemSup(ItemSupRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSup:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSup:", "GetItemSup  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSup:", "-----------------------------------------------------------");
            return base.GetItemSup(req);
        }

        /// <summary>
        /// Count counterpart of GetItemSup, also logging just the request and returning the base
        /// stream as is.
        /// </summary>
        public Stream GetItemSupCount(ItemSupCountRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSupCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSupCount:", "GetItemSupCount  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemSupCount:", "-----------------------------------------------------------");
            return base.GetItemSupCount(req);
        }
        /// <summary>
        /// Offline branch information: the request is logged as JSON, and the response is logged in
        /// full and rewound before return.
        /// </summary>
        public Stream GetOfflineBranchInfo(SsPrGetBranchInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOfflineBranchInfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOfflineBranchInfo:", "GetOfflineBranchInfo  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOfflineBranchInfo:", "-----------------------------------------------------------");
            var res = base.GetOfflineBranchInfo(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOfflineBranchInfo:", "-----------------------------------------------------------");
            // For an empty response the log line ends right after the label, and the later Seek to
            // zero still succeeds on an empty seekable stream.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOfflineBranchInfo:", "GetOfflineBranchInfo  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetOfflineBranchInfo:", "-----------------------------------------------------------");
            res.Seek(0, SeekOrigin.Begin);
            return res;
        }

        /// <summary>
        /// VIP detail lookup for self-buy: logs the request and full response, then rewinds so the
        /// caller can read the body again.
        /// </summary>
        public Stream GetVipDetailSelfBuy(SsPrGetVipDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "GetVipDetailSelfBuy  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "-----------------------------------------------------------");
            var res = base.GetVipDetailSelfBuy(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "GetVipDetailSelfBuy  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "-----------------------------------------------------------");
            res.Seek(0, SeekOrigin.Begin);
            return res;

        }

        /// <summary>
        /// Item detail lookup for self-buy, using the same full logging and rewind.
        /// </summary>
        public Stream GetItemDetailSelfBuy(SsPrGetItemDetailRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "GetItemDetailSelfBuy  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "-----------------------------------------------------------");
            var res = base.GetItemDetailSelfBuy(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "GetItemDetailSelfBuy  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "-----------------------------------------------------------");
            res.Seek(0, SeekOrigin.Begin);
            return res;

        }

        /// <summary>
        /// Inserts a self-buy retail record through the base class. Because the request is
        /// serialized whole, every serializable field of the PosTSalessRequest reaches the Pda log.
        /// The insert's response is logged before the stream is rewound.
        /// </summary>
        public Stream InsertRetailSelfBuy(PosTSalessRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "InsertRetailSelfBuy  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "-----------------------------------------------------------");
            var res = base.InsertRetailSelfBuy(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "InsertRetailSelfBuy GetItemInfos  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "-----------------------------------------------------------");
            res.Seek(0, SeekOrigin.Begin);
            return res;

        }

        /// <summary>
        /// Cash registration for self-buy, with request and response logged and the response
        /// rewound. If the base call throws, the log holds only the three request lines for this
        /// call.
        /// </summary>
        public Stream RegeditCashSelfBuy(SsPrRegeditCashRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "RegeditCashSelfBuy  remote ,req:remote :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "-----------------------------------------------------------");
            var res = base.RegeditCashSelfBuy(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "RegeditCashSelfBuy  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "-----------------------------------------------------------");
            res.Seek(0, SeekOrigin.Begin);
            return res;

        }

        /// <summary>
        /// Machine code lookup for a DeviceInfoRequest; the response is logged in full and rewound
        /// to zero before it is returned.
        /// </summary>
        public Stream GetMachineCodeSelfBuy(DeviceInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:", "GetMachineCodeSelfBuy  remote ,req:remote ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:", "-----------------------------------------------------------");
            var res = base.GetMachineCodeSelfBuy(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:", "GetMachineCodeSelfBuy  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:", "-----------------------------------------------------------");
            res.Seek(0, SeekOrigin.Begin);
            return res;

        }

        /// <summary>
        /// Branch list lookup for self-buy, following the same full logging sequence as the methods
        /// above.
        /// </summary>
        public Stream GetBitBranchInfoListSelfBuy(BitBranchInfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoListSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoListSelfBuy:", "GetBitBranchInfoListSelfBuy  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoListSelfBuy:", "-----------------------------------------------------------");
            var res = base.GetBitBranchInfoListSelfBuy(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoListSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoListSelfBuy:", "GetBitBranchInfoListSelfBuy  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitBranchInfoListSelfBuy:", "-----------------------------------------------------------");
            res.Seek(0, SeekOrigin.Begin);
            return res;
        }

        /// <summary>
        /// Bag item information lookup, the last of the full-logging wrappers: request JSON, base
        /// call, response text, then a rewind to position zero.
        /// </summary>
        public Stream GetBagsiteminfo(JalvaRenTBagsiteminfoRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBagsiteminfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBagsiteminfo:", "GetBagsiteminfo  remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBagsiteminfo:", "-----------------------------------------------------------");
            var res = base.GetBagsiteminfo(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBagsiteminfo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBagsiteminfo:", "GetBagsiteminfo  remote ,response:" + new StreamReader(res).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBagsiteminfo:", "-----------------------------------------------------------");
            res.Seek(0, SeekOrigin.Begin);
            // The caller gets the same Stream instance the base returned, not a copy, now
            // positioned at zero.
            return res;
        }
    }
}
