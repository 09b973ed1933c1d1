/*
 * Wraps the inherited PDA cashier and retail operations with debug logging. Each method writes the
 * request as JSON between separator lines, runs the base implementation, copies the whole response
 * body into the log, and rewinds the response stream so the caller can read it from the start. The
 * methods hold no state of their own. They all write through LogWriter.Current under
 * AllowLogType.Pda, with a tag per method. The stream from the base call has to support seeking,
 * because the logging step leaves it at its end and only the final Seek brings it back.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Business.Data;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.Data;
using Newtonsoft.Json;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Core
{
    /// <summary>
    /// 业务层
    /// </summary>
    public partial class LocalCommonBLLDebug : LocalCommonBLL
    {
        /// <summary>
        /// 同步POS员工
        /// </summary>
        /// <param name="req">
        /// 示例：
        /// {
        ///    "LoginToken":"令牌"
        /// }
        /// </param>
        /// <returns></returns>
        public Stream GetAppUserList(AppUserRequest req)
        {
            // Separator lines bracket the request entry and the response entry, so one call can be
            // picked out of a busy Pda log. The second argument is the tag that groups entries by
            // method.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "-----------------------------------------------------------");
            // The request is serialized with Newtonsoft defaults before the base call runs, so the
            // log keeps the input even if the call then throws. A null request is written as the
            // text null.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "GetAppUserList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "-----------------------------------------------------------");
            // All real work, including any use of the LoginToken, is done by the inherited
            // implementation. This method only observes its input and output. If it throws, the
            // exception passes straight to the caller and no response entry is written.
            Stream resStream = base.GetAppUserList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "-----------------------------------------------------------");
            // ReadToEnd reads the response from its current position to the end and leaves the
            // stream there. The StreamReader is not disposed, and disposing it would also close
            // resStream, which still has to be returned.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "GetAppUserList  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppUserList:", "-----------------------------------------------------------");
            // Rewinds to offset 0 so the caller gets the full body, not an empty remainder. For
            // example, a 120-byte body sits at position 120 after logging and is back at 0 after
            // this call. A stream that cannot seek throws NotSupportedException here.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }

        /// <summary>
        /// 药品销售退款
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSsPrPickSale(SsPrPickSaleRequest req)
        {
            // Follows the same log, delegate, log, rewind sequence as GetAppUserList, under the
            // GetSsPrPickSale tag. The request object is passed to the base unchanged.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "GetSsPrPickSale  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "-----------------------------------------------------------");
            // The response stream comes from base.GetSsPrPickSale. This wrapper neither checks nor
            // alters its content.
            Stream resStream = base.GetSsPrPickSale(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "GetSsPrPickSale  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale:", "-----------------------------------------------------------");
            // Without this rewind the caller would get a stream already at its end, because the
            // log line above consumed it.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }
        /// <summary>
        /// 药品销售
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSsPrPickSale2(SsPrPickSaleRequest req)
        {
            // Takes the same SsPrPickSaleRequest type as GetSsPrPickSale but forwards to
            // base.GetSsPrPickSale2. In the log the two are told apart only by their tag and
            // message prefix.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale2:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale2:", "GetSsPrPickSale2  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale2:", "-----------------------------------------------------------");
            Stream resStream = base.GetSsPrPickSale2(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale2:", "-----------------------------------------------------------");
            // The full response body is turned into one string and logged before the stream goes
            // back to the caller.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale2:", "GetSsPrPickSale2  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSsPrPickSale2:", "-----------------------------------------------------------");
            // The position is reset after logging so the caller reads from the first byte.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }



        /// <summary>
        /// pos_sales_h明晰表帐目
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemInfos(SsPrGetItemDetailRequest req)
        {
            // Logs the single-item request, delegates to base.GetItemInfos, and logs the returned
            // body before rewinding it.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "GetItemInfos  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "-----------------------------------------------------------");
            Stream resStream = base.GetItemInfos(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "-----------------------------------------------------------");
            // Reading the body here loads it fully into memory once for the log, in addition to
            // whatever the caller later reads.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "GetItemInfos  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "-----------------------------------------------------------");
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }

        /// <summary>
        /// 条码扫描
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemList(List<SsPrGetItemDetailRequest> req)
        {
            // Takes a list of item requests. The whole list is serialized as one JSON array in a
            // single log entry, and an empty list is logged as [].
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemList:", "GetItemList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemInfos:", "-----------------------------------------------------------");
            // The list is handed to base.GetItemList as a whole. This wrapper does not split it
            // into one call per item.
            Stream resStream = base.GetItemList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemList:", "GetItemInfos  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemList:", "-----------------------------------------------------------");
            // The rewind is still needed even though the response may describe many items: the
            // stream is one body, read to its end by the log line above.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }

        /// <summary>
        /// 商品销售
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertRetail(PosTSalessRequest req)
        {
            // The request is logged before base.InsertRetail runs, and there is no try block, so a
            // failed insert still leaves its request in the log, followed only by the separator.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "InsertRetail  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "-----------------------------------------------------------");
            // The result of the insert comes back as a stream, and this method treats it like
            // every other response: it logs the body and then rewinds.
            Stream resStream = base.InsertRetail(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "GetItemInfos  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:InsertRetail:", "-----------------------------------------------------------");
            // Resetting to 0 is what lets the caller parse the insert result after the log has
            // read it.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }

        /// <summary>
        /// 商品详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemDetail(SsPrGetItemDetailRequest req)
        {
            // Logs the item-detail request, delegates to base.GetItemDetail, then logs and rewinds
            // the response.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "GetItemDetail  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "-----------------------------------------------------------");
            Stream resStream = base.GetItemDetail(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "GetItemDetail  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetail:", "-----------------------------------------------------------");
            // The stream is returned as the same object it was received as, repositioned to its
            // start.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }



        /// <summary>
        /// 会员详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetVipDetail(SsPrGetVipDetailRequest req)
        {
            // Logs the member-detail request and forwards it unchanged to base.GetVipDetail.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "GetVipDetail  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "-----------------------------------------------------------");
            Stream resStream = base.GetVipDetail(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "GetVipDetail  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipDetail:", "-----------------------------------------------------------");
            // This rewind follows the same rule as the other methods: log first, then seek to 0,
            // then return.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }


        /// <summary>
        /// 收银员权限
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCashier(SsPrGetCashierRequest req)
        {
            // Logs the cashier request, delegates to base.GetCashier, and logs the response under
            // the GetCashier tag.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "GetCashier  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "-----------------------------------------------------------");
            Stream resStream = base.GetCashier(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "GetVipDetail  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashier:", "-----------------------------------------------------------");
            // The caller must not assume the stream is still at its end after logging. It is reset
            // here.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }


        /// <summary>
        /// POS登录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream RegeditCash(SsPrRegeditCashRequest req)
        {
            // The login request is serialized in full into the log, with every field of
            // SsPrRegeditCashRequest as it arrives.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "RegeditCash  local ,req:local :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "-----------------------------------------------------------");
            // Registration itself happens in base.RegeditCash. This method adds only the log
            // entries around the call.
            Stream resStream = base.RegeditCash(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "RegeditCash  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RegeditCash:", "-----------------------------------------------------------");
            // The position is reset so the caller can read the login result from its start.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }


        /// <summary>
        /// 挂账类型
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPayAccount(PayAccountRequest req)
        {
            // GetPayAccount and GetPayAccountSelfBuy take the same PayAccountRequest. They differ
            // only in which base method they call and which tag they log under.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "GetPayAccount  local ,req:local ,req   :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "-----------------------------------------------------------");
            // The response comes from base.GetPayAccount and is returned after being logged and
            // rewound.
            Stream resStream = base.GetPayAccount(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "GetPayAccount  local  ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccount:", "-----------------------------------------------------------");
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }


        /// <summary>
        /// 收银商户
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPayAccountSelfBuy(PayAccountRequest req)
        {
            // Same wrapper as GetPayAccount, but it forwards to base.GetPayAccountSelfBuy and logs
            // under its own tag.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccountSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccountSelfBuy:", "GetPayAccountSelfBuy  local ,req:local ,req   :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccountSelfBuy:", "-----------------------------------------------------------");
            Stream resStream = base.GetPayAccountSelfBuy(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccountSelfBuy:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccountSelfBuy:", "GetPayAccountSelfBuy  local  ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetPayAccountSelfBuy:", "-----------------------------------------------------------");
            // Rewinds to the start so the caller can read the body the log line consumed.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }

        /// <summary>
        /// 获取收银员系统信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCashierList(SsPrGetCashierListRequest req)
        {
            // Logs the request, delegates to base.GetCashierList, and logs the whole response
            // before returning it.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "GetCashierList  local ,req:local  ,req   :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "-----------------------------------------------------------");
            Stream resStream = base.GetCashierList(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "GetCashierList  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCashierList:", "-----------------------------------------------------------");
            // Without this Seek the returned stream would be empty to its reader.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }
        /// <summary>
        /// 购物车界面
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetItemDetailPre(SsPrGetItemDetailPreRequest req)
        {
            // Logs the request, delegates to base.GetItemDetailPre, and records the response under
            // the GetItemDetailPre tag.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "GetItemDetailPre  local ,req:local , ,req   :" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "-----------------------------------------------------------");
            Stream resStream = base.GetItemDetailPre(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "GetItemDetailPre  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetItemDetailPre:", "-----------------------------------------------------------");
            // The position is reset to 0 after the body has been copied to the log.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }
        /// <summary>
        /// 收银
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream SsPrGetCashlist(SsPrGetCashlistRequest req)
        {
            // The trailing space after the serialized request only affects the logged text, not
            // the request passed on.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "SsPrGetCashlist  local,req   :" + JsonConvert.SerializeObject(req) + " ");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "-----------------------------------------------------------");
            // The actual work is done by base.SsPrGetCashlist. This wrapper adds only logging
            // around it.
            Stream resStream = base.SsPrGetCashlist(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "SsPrGetCashlist  local ,response:" + new StreamReader(resStream).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrGetCashlist:", "-----------------------------------------------------------");
            // As in every method here, the stream is rewound after logging so the caller receives
            // the complete body.
            resStream.Seek(0, SeekOrigin.Begin);
            return resStream;
        }




    }
}
