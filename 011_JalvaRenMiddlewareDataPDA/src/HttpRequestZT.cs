/*
 * The core CyraVia client: a host read once from configuration, IsCyraVia to tell whether the
 * platform is configured, and a virtual Post. Every wrapper in both halves of this partial class
 * goes through Post. Post builds the URL from the host and action name, serializes the body with
 * Json.NET and logs the request with its reply. It also folds transport failures, null replies and
 * JSON errors into an envelope with code -1. The wrappers here cover card payment, the coupon
 * pre-consume, cancel and confirm calls, order upload with yuan-to-fen conversion, and member
 * lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 中台(CyraVia)会员平台的HTTP接口。主机取自appSettings的CyraViaApiHost，
    /// 每个接口为 POST {CyraViaApiHost}/api/CyraVia/{接口名}，正文与应答为JSON(应答包见CyraViaResponseResult)。
    /// 未配置主机时门店不接中台(IsCyraVia为false)，会员、优惠券和订单都走本地库。
    /// 金额以分为单位传给中台。
    /// </summary>
    public partial class HttpRequestZT
    {
        /// <summary>
        /// Static and readonly, so CyraViaApiHost is read once when the type is first used; later
        /// configuration changes are not picked up. The empty default means the platform is not
        /// configured.
        /// </summary>
        private static readonly string _host = RequestUrl.GetString("CyraViaApiHost", "");

        /// <summary>
        /// 门店是否接入中台
        /// </summary>
        public static bool IsCyraVia()
        {
            // A whitespace-only host counts as not configured, just like an empty one.
            return !string.IsNullOrWhiteSpace(_host);
        }

        public static HttpRequestZT CreateInstance()
        {
            // HttpRequestZT holds no instance fields, so each call returns an interchangeable new
            // instance.
            return new HttpRequestZT();
        }

        /// <summary>
        /// 调用中台接口；网络失败或应答无法解析时code为-1，msg为原因
        /// </summary>
        protected virtual CyraViaResponseResult<T> Post<T>(string action, object body)
        {
            // Plain concatenation of host, "/api/CyraVia/" and action, with no trimming of a
            // trailing slash on the host.
            string url = _host + "/api/CyraVia/" + action;
            string json = JsonConvert.SerializeObject(body);
            // As used below, Item1 tells whether the HTTP call succeeded, and Item2 holds the
            // reply body or the error text.
            var res = HttpHelper.PostHttp(url, json);
            // Logging happens before the success check, so failed calls are recorded too, with the
            // full request JSON.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:HttpRequestZT " + action, "req:" + json + " res:" + res.Item2);
            if (!res.Item1)
            {
                // The transport failure text becomes msg, and data stays default.
                return new CyraViaResponseResult<T> { code = -1, msg = res.Item2 };
            }
            try
            {
                // A null deserialization result is turned into a code -1 envelope rather than
                // returned.
                return JsonConvert.DeserializeObject<CyraViaResponseResult<T>>(res.Item2)
                       ?? new CyraViaResponseResult<T> { code = -1, msg = "中台无应答" };
            }
            catch (JsonException ex)
            {
                // Only JsonException is caught here; any other exception propagates to the caller.
                return new CyraViaResponseResult<T> { code = -1, msg = ex.Message };
            }
        }

        /// <summary>
        /// 会员卡扣款(payAmt为分)。Item1为是否成功，Item2为中台交易号或失败原因
        /// </summary>
        public Tuple<bool, string> CyraViaVipPay(string cardNo, int payAmt, string orderNo, string branchNo, string cashierNo, int payType, int cardSource)
        {
            var res = Post<string>("VipPay", new { cardNo, payAmt, orderNo, branchNo, cashierNo, payType, cardSource });
            // Item2 is the reply's data on success and msg on failure; payAmt is sent unconverted.
            return new Tuple<bool, string>(res.Success, res.Success ? res.data : res.msg);
        }

        /// <summary>
        /// 优惠券预消费：中台算出各商品的抵扣。Item3为失败原因
        /// </summary>
        public Tuple<bool, ConsumeCouponResponse, string> PreConsumeCoupon(string userId, List<GoodsItemRequest> goodsItems, string branchNo, string cashierNo)
        {
            // Unlike most calls, the body is the typed PreConsumeCouponReqeust. data and msg are
            // returned whatever the outcome, so Item2 can be null on failure.
            var res = Post<ConsumeCouponResponse>("PreConsumeCoupon", new PreConsumeCouponReqeust { userId = userId, goodsItems = goodsItems, branchNo = branchNo, cashierNo = cashierNo });
            return new Tuple<bool, ConsumeCouponResponse, string>(res.Success, res.data, res.msg);
        }

        /// <summary>
        /// 取消优惠券预消费
        /// </summary>
        public Tuple<bool, ConsumeCouponResponse, string> CyraViaCancelPreConsumeCoupon(string thirdOrderId, string userId, List<ZTCoupon> coupons, string branchNo, string cashierNo)
        {
            // The body is the typed CancelPreConsumeCouponReqeust; data is passed back even when
            // Success is false.
            var res = Post<ConsumeCouponResponse>("CancelPreConsumeCoupon", new CancelPreConsumeCouponReqeust { thirdOrderId = thirdOrderId, userId = userId, coupons = coupons, branchNo = branchNo, cashierNo = cashierNo });
            return new Tuple<bool, ConsumeCouponResponse, string>(res.Success, res.data, res.msg);
        }

        /// <summary>
        /// 确认核销优惠券(orderAmt为分)
        /// </summary>
        public Tuple<bool, ConsumeCouponResponse, string> CyraViaConfirmConsumeCoupon(string thirdOrderId, string userId, List<ZTCoupon> coupons, string branchNo, string cashierNo, int orderAmt)
        {
            // orderAmt is sent exactly as given, so the caller must already have converted it to
            // fen.
            var res = Post<ConsumeCouponResponse>("ConfirmConsumeCoupon", new { thirdOrderId, userId, coupons, branchNo, cashierNo, orderAmt });
            return new Tuple<bool, ConsumeCouponResponse, string>(res.Success, res.data, res.msg);
        }

        /// <summary>
        /// 零售单上报中台(计算积分)。Item2为失败原因，Item3为积分结果
        /// </summary>
        public Tuple<bool, string, UploadOrderRespose> CyraViaOrderUpload(PosTSalessRequest req, string orderNo, string userId, string cashierNo)
        {
            // All reads are null-conditional, so a null req or salesmaster still produces a body
            // with null fields.
            var master = req?.salesmaster;
            // Converts yuan to fen by multiplying by 100 and rounding half away from zero before
            // the int cast. For example, 12.345 becomes 1234.5 and then 1235, and -0.005 becomes
            // -1. Null amounts and quantities become 0, qty is not scaled, and null detail or pay
            // lists become empty arrays.
            var body = new
            {
                orderNo,
                userId,
                cashierNo,
                branchNo = master?.branch_no,
                vipNo = master?.vip_no,
                orderAmt = (int)Math.Round((master?.sale_amt ?? 0) * 100, MidpointRounding.AwayFromZero),
                saleWay = master?.sale_way,
                operDate = master?.oper_date,
                goods = (req?.salesdetail ?? new List<PosTSalessDetailRequest>()).Select(d => new
                {
                    itemNo = d.item_no,
                    itemSubno = d.item_subno,
                    qty = d.sale_qty ?? 0,
                    salePrice = (int)Math.Round((d.sale_price ?? 0) * 100, MidpointRounding.AwayFromZero),
                    saleAmt = (int)Math.Round((d.sale_amt ?? 0) * 100, MidpointRounding.AwayFromZero)
                }).ToList(),
                pays = (req?.salespaydetail ?? new List<PosTPayssDetailRequest>()).Select(p => new
                {
                    payWay = p.pay_way,
                    payAmt = (int)Math.Round((p.pay_amt ?? 0) * 100, MidpointRounding.AwayFromZero),
                    tradeNo = p.trade_no
                }).ToList()
            };
            var res = Post<UploadOrderRespose>("OrderUpload", body);
            // Item2 is msg and Item3 is data whatever the outcome, so Item3 can be null on
            // failure.
            return new Tuple<bool, string, UploadOrderRespose>(res.Success, res.msg, res.data);
        }

        /// <summary>
        /// 中台会员详情；找到时ret为"1"，否则ret为"0"且msg为原因
        /// </summary>
        public SsPrGetVipDetailZT CyraViaGetVipDetail(string vipNo)
        {
            var res = Post<SsPrGetVipDetailZT>("GetVipDetail", new { vipNo });
            // Success with null data counts as not found.
            if (res.Success && res.data != null)
            {
                // ret is set here, overwriting any ret value that came in the reply.
                res.data.ret = "1";
                return res.data;
            }
            // A new object is returned on failure, so only ret and msg are filled.
            return new SsPrGetVipDetailZT { ret = "0", msg = res.msg };
        }

        /// <summary>
        /// 商品计价用的中台会员信息；会员不存在时为null
        /// </summary>
        public MerchandiseVipInfo CyraViaGetMerchandiseVipInfo(string vipNo)
        {
            var res = Post<MerchandiseVipInfo>("GetMerchandiseVipInfo", new { vipNo });
            // Returns null both on failure and when a successful reply carries no data.
            return res.Success ? res.data : null;
        }
    }
}
