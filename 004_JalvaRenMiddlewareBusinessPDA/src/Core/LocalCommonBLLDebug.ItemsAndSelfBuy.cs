/*
 * Wraps a set of PDA endpoints that return a Stream, adding Pda-category logging around each call.
 * Each wrapper serializes the request to JSON with Json.NET and logs it, then gets the response
 * either from the base LocalCommonBLL method of the same name or from a new
 * WarehouseItemPriceLocal or ItemSupLocal instance. Most wrappers also read the response stream to
 * a string, log it and rewind the stream to position 0 so the caller can still read it from the
 * start. Two log styles appear: dashed banner blocks written before and after the call, and a
 * single combined entry that includes the request time, the response time and the elapsed seconds.
 * None of the wrappers catch exceptions, so a failing call propagates unchanged.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Business.PDA.Local;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    public partial class LocalCommonBLLDebug : LocalCommonBLL
    {
        /// <summary>
        /// Hides the base method with new rather than overriding it, so this wrapper runs only when
        /// the caller holds a LocalCommonBLLDebug reference; a call through a LocalCommonBLL
        /// reference goes straight to the base with no logging. The sequence is banner, request,
        /// banner, base call, read, banner, response, banner, rewind, and most wrappers below
        /// repeat it.
        /// </summary>
        public new Stream SsPrRefreshRecheckStatus(SsPrRefreshRecheckStatusRequest req)
        {
            // The dashed lines are separate log entries that bracket the request so it stands out
            // among other interleaved Pda entries. All three entries use the same category string.
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "-----------------------------------------------------------");
            // The request is serialized before the base call, so the log records req as it was on
            // entry. If the base call throws, this entry is still written but no response entry
            // follows.
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "SsPrRefreshRecheckStatus  local ,req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "-----------------------------------------------------------");
            // The base returns a Stream that the caller will read, so everything after this point
            // must leave it readable from its beginning.
            Stream result = base .SsPrRefreshRecheckStatus(req);
            // The StreamReader is never disposed. Disposing it would also close result, which
            // still has to be returned.
            StreamReader oRead = new StreamReader(result);
            // ReadToEnd consumes the stream from its current position and leaves it at the end. A
            // 200-byte response leaves Position at 200, so without the later Seek the caller would
            // read nothing.
            string sRet = oRead.ReadToEnd();

            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:", "SsPrRefreshRecheckStatus  local ,response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:SsPrRefreshRecheckStatus:","-----------------------------------------------------------");
            // Rewinding to 0 restores the stream for the caller. This needs a stream whose CanSeek
            // is true; a non-seekable stream would throw NotSupportedException here, after the
            // response had already been logged.
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Only the request is logged here. The stream from the base is returned unread, so its
        /// position stays wherever the base left it, no rewind is needed, and the response body
        /// never reaches the log.
        /// </summary>
        public new Stream GetItemListByItemNo(BitItemInfoRequest3 req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemListByItemNo:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemListByItemNo:", "GetItemListByItemNo  local ,req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemListByItemNo:", "-----------------------------------------------------------");
            Stream result = base.GetItemListByItemNo(req);
            return result;
        }

        /// <summary>
        /// Uses the same log, read and rewind sequence as SsPrRefreshRecheckStatus, applied to the
        /// base GetItemCount.
        /// </summary>
        public new Stream GetItemCount(BitItemInfoRequest4 req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemCount:", "GetItemCount  local ,req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemCount:", "-----------------------------------------------------------");
            Stream result = base.GetItemCount(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemCount:", "GetItemCount  local ,response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemCount:", "-----------------------------------------------------------");
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Unlike the wrappers that call base, this one sends the request to
        /// WarehouseItemPriceLocal.GetCount. Through this type,
        /// LocalCommonBLL.GetWarehouseItemPriceCount is not called at all.
        /// </summary>
        public new Stream GetWarehouseItemPriceCount(WarehouseItemPriceCountRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "GetWarehouseItemPriceCount  local ,req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "-----------------------------------------------------------");
            // A new WarehouseItemPriceLocal is created for every call, so no helper state is
            // carried between calls through this object.
            Stream result = new WarehouseItemPriceLocal().GetCount(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "GetWarehouseItemPriceCount  local ,response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetWarehouseItemPriceCount:", "-----------------------------------------------------------");
            // This is the same rewind as in the base-backed wrappers, and it puts the same
            // requirement on GetCount: the stream it returns must be seekable.
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Sends the list query to WarehouseItemPriceLocal.GetList instead of the base and logs
        /// only the request. The list stream is returned unread, at whatever position GetList left
        /// it.
        /// </summary>
        public new Stream GetWarehouseItemPrice(WarehouseItemPriceRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetWarehouseItemPrice:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetWarehouseItemPrice:", "GetWarehouseItemPrice  local ,req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetWarehouseItemPrice:", "-----------------------------------------------------------");
            return new WarehouseItemPriceLocal().GetList(req);

        }

        /// <summary>
        /// Sends the supplier list query to a new ItemSupLocal instead of the base. Only the
        /// request is logged, and the stream goes back untouched.
        /// </summary>
        public new Stream GetItemSup(ItemSupRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemSup:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemSup:", "GetItemSup  local ,req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemSup:", "-----------------------------------------------------------");

            return new ItemSupLocal().GetList(req);
        }

        /// <summary>
        /// Pairs with GetItemSup: the count comes from ItemSupLocal.GetCount rather than the base,
        /// and it is then read, logged and rewound like the base-backed wrappers.
        /// </summary>
        public new Stream GetItemSupCount(ItemSupCountRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemSupCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemSupCount:", "GetItemSupCount  local ,req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemSupCount:", "-----------------------------------------------------------");
            Stream result = new ItemSupLocal().GetCount(req);

           // The reader here follows the same rule as above: it is left undisposed so that result
           // stays open for the Seek and for the caller.
           StreamReader oRead = new StreamReader(result);
           string sRet = oRead.ReadToEnd();

            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemSupCount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemSupCount:", "GetItemSupCount  local , response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemSupCount:", "-----------------------------------------------------------");
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// GetVipDetailSelfBuy and every wrapper after it down to GetMachineCodeSelfBuy forward to
        /// the base method of the same name. Each logs the request and the full response in banner
        /// blocks and returns the stream rewound to 0.
        /// </summary>
        public new Stream GetVipDetailSelfBuy(SsPrGetVipDetailRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "GetVipDetailSelfBuy  local ,req:local ," + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "-----------------------------------------------------------");
            // The entire VIP detail response is held in memory as sRet only for logging; the
            // caller still receives the original stream.
            Stream result = base.GetVipDetailSelfBuy(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "GetVipDetailSelfBuy  local ,response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipDetailSelfBuy:", "-----------------------------------------------------------");
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Item detail lookup with the same banner-block logging; the response text is logged in
        /// full, however large it is.
        /// </summary>
        public new Stream GetItemDetailSelfBuy(SsPrGetItemDetailRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "GetItemDetailSelfBuy  local ,req:local ," + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "-----------------------------------------------------------");
            Stream result =  base.GetItemDetailSelfBuy(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "GetItemDetailSelfBuy  local ,response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetItemDetailSelfBuy:", "-----------------------------------------------------------");
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// For the retail insert, the response entry is the only record here of what the base
        /// returned. A request entry with no matching response entry means the base call threw.
        /// </summary>
        public new Stream InsertRetailSelfBuy(PosTSalessRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "InsertRetailSelfBuy  local ,req:local ," + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "-----------------------------------------------------------");
            // The base performs the insert. This wrapper does not change req or the result; it
            // only observes them.
            Stream result =  base.InsertRetailSelfBuy(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "InsertRetailSelfBuy  local ,response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy:", "-----------------------------------------------------------");
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// The request and response messages reuse the InsertRetailSelfBuy wording. Entries from
        /// this method can be told apart only by their PDA:InsertRetailSelfBuy1: category string.
        /// </summary>
        public new Stream InsertRetailSelfBuy1(PosTSalessFirstRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy1:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy1:", "InsertRetailSelfBuy  local ,req:local ," + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy1:", "-----------------------------------------------------------");
            // Forwards the PosTSalessFirstRequest to the base InsertRetailSelfBuy1, not to
            // InsertRetailSelfBuy, even though the log text names the latter.
            Stream result = base.InsertRetailSelfBuy1(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy1:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy1:", "InsertRetailSelfBuy  local ,response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:InsertRetailSelfBuy1:", "-----------------------------------------------------------");
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Cash registration wrapper. Its request text ends with "local :" rather than "local ,",
        /// which matters only to anything that parses these log lines.
        /// </summary>
        public new Stream RegeditCashSelfBuy(SsPrRegeditCashRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "RegeditCashSelfBuy  local ,req:local :" + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "-----------------------------------------------------------");
            Stream result =  base.RegeditCashSelfBuy(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "RegeditCashSelfBuy  local ,response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:RegeditCashSelfBuy:", "-----------------------------------------------------------");
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Machine code lookup, logged and rewound in the same way as the other self-buy wrappers.
        /// </summary>
        public new Stream GetMachineCodeSelfBuy(DeviceInfoRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:","-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:", "GetMachineCodeSelfBuy  local ,req:local ," + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:","-----------------------------------------------------------");
            Stream result =  base.GetMachineCodeSelfBuy(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:","-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:", "GetMachineCodeSelfBuy  local ,response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetMachineCodeSelfBuy:","-----------------------------------------------------------");
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// This wrapper uses the timed style. It builds the request line first and writes one
        /// combined entry after the call with the request time, response time, elapsed seconds and
        /// response text. Nothing is logged until the base call returns, so a throwing call leaves
        /// no entry for this request.
        /// </summary>
        public new Stream GetBitBranchInfoListSelfBuy(BitBranchInfoRequest req)
        {

            // reqTime is taken before the request is serialized. The measured time therefore also
            // covers serialization and reading the response stream, not only the base call.
            DateTime reqTime = DateTime.Now;
            // Holding the request text in reqlog until after the call lets the request and
            // response land in a single log entry instead of six separate ones.
            string reqlog = "GetBitBranchInfoListSelfBuy reqTime:" + reqTime.ToString() + ",req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req);
            Stream result = base.GetBitBranchInfoListSelfBuy(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();

            // reqTime minus now is negative because now is later, and Duration takes the absolute
            // value. For example, with reqTime 10:00:00.000 and now 10:00:01.250, Subtract gives
            // -00:00:01.25, Duration gives 00:00:01.25, and TotalSeconds prints 1.25.
            TimeSpan tsp = reqTime.Subtract(DateTime.Now).Duration();

            // responseTime comes from a second DateTime.Now read, so it can be slightly later than
            // the instant used for tsp. There is no separator before TotalSeconds, which gives
            // text like "responseTime:<time>TotalSeconds: 1.25,". DateTime.ToString uses the
            // current culture, so timestamp formats follow the server's culture settings.
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetBitBranchInfoListSelfBuy:", reqlog + "  \r\n " + " GetBitBranchInfoListSelfBuy responseTime:" + DateTime.Now.ToString() + "TotalSeconds: " + tsp.TotalSeconds.ToString() + ",\r\n response:" + sRet);
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Uses the same timed single-entry logging as GetBitBranchInfoListSelfBuy and forwards to
        /// the base GetBagsiteminfo.
        /// </summary>
        public new Stream GetBagsiteminfo(JalvaRenTBagsiteminfoRequest req)
        {
            DateTime reqTime = DateTime.Now;
            string reqlog = "GetBagsiteminfo reqTime:" + reqTime.ToString() + ",req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req);
            Stream result = base.GetBagsiteminfo(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            // The elapsed time is computed after ReadToEnd, so a large response adds its read time
            // to the logged TotalSeconds.
            TimeSpan tsp = reqTime.Subtract(DateTime.Now).Duration();

            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetBagsiteminfo:", reqlog + "  \r\n "  + " GetBagsiteminfo responseTime:" + DateTime.Now.ToString() + "TotalSeconds: " + tsp.TotalSeconds.ToString() + ",\r\n response:" + sRet);
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Timed wrapper for the base GetSysConfigById. The configuration response is logged in
        /// full with the request in one entry.
        /// </summary>
        public new Stream GetSysConfigById(JalvaRenTSysConfigRequest req)
        {
            DateTime reqTime = DateTime.Now;
            string reqlog = "GetSysConfigById reqTime:" + reqTime.ToString() + ",req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req);
            Stream result = base.GetSysConfigById(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            // Duration again turns the negative difference into a positive span, so TotalSeconds
            // is never negative.
            TimeSpan tsp = reqTime.Subtract(DateTime.Now).Duration();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetSysConfigById:", reqlog + "  \r\n "+ " GetSysConfigById responseTime:" + DateTime.Now.ToString() + "TotalSeconds: " + tsp.TotalSeconds.ToString() + ",\r\n response:" + sRet);
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Timed wrapper for the base GetNewVip. It keeps the same order of timestamp, serialize,
        /// call, read, measure, log, then rewind.
        /// </summary>
        public new Stream GetNewVip(SsPrNewVipRequest req)
        {
            DateTime reqTime = DateTime.Now;
            string reqlog = "GetNewVip reqTime:" + reqTime.ToString() + ",req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req);
            Stream result = base.GetNewVip(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            TimeSpan tsp = reqTime.Subtract(DateTime.Now).Duration();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetNewVip:", reqlog + "  \r\n "  + " GetNewVip responseTime:" + DateTime.Now.ToString() + "TotalSeconds: " + tsp.TotalSeconds.ToString() + ",\r\n response:" + sRet);
            // Without this rewind, the caller of GetNewVip would receive a stream positioned at
            // its end.
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }
        /// <summary>
        /// Returns to the banner-block style, forwarding to the base GetVipTypeList and then
        /// reading, logging and rewinding as in SsPrRefreshRecheckStatus.
        /// </summary>
        public new Stream GetVipTypeList(SsPrGetVipTypeListRequest req)
        {
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipTypeList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipTypeList:", "GetVipTypeList  local ,req:" + Newtonsoft.Json.JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipTypeList:", "-----------------------------------------------------------");
            Stream result = base.GetVipTypeList(req);
            StreamReader oRead = new StreamReader(result);
            string sRet = oRead.ReadToEnd();
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipTypeList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipTypeList:", "GetVipTypeList  local ,response:" + sRet);
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetVipTypeList:", "-----------------------------------------------------------");
            // The rewind gives the caller the full VIP type list again; the logged copy in sRet is
            // discarded when the method returns.
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

    

    }
}
