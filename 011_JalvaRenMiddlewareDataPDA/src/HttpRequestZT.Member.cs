/*
 * Wraps member, physical card, recharge, prepay, refund and order calls to the CyraVia platform.
 * Each method makes a single Post to a named action, with a body built from its parameters. Post,
 * in the other half of this partial class, turns transport failures and unparseable replies into
 * code -1. Callers therefore learn of errors only through the value each method returns. The
 * results come back in four shapes: a ReturnModel via ToReturnModel, a bool/string tuple, an
 * object-or-null tuple, or the raw envelope. No amounts are converted here; integer money
 * parameters are passed through exactly as given.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 中台接口：会员、实体卡、充值、预付扣款与退货(商家助手使用)
    /// </summary>
    public partial class HttpRequestZT
    {
        /// <summary>
        /// 把中台应答转成ReturnModel：失败时StatusNo为中台的code，Message为msg
        /// </summary>
        private static ReturnModel<T> ToReturnModel<T>(CyraViaResponseResult<T> res)
        {
            // On success StatusNo is "-100"; on failure it is the platform code as text. For
            // example, code 2001 gives Success false and StatusNo "2001", and a Post transport
            // failure gives StatusNo "-1". Data is copied even on failure, and it is null when
            // Post built the envelope itself.
            return new ReturnModel<T>
            {
                Success = res.Success,
                StatusNo = res.Success ? "-100" : res.code.ToString(),
                Message = res.msg,
                Data = res.data
            };
        }

        /// <summary>
        /// 收银员登录中台(注册收银员)
        /// </summary>
        public Tuple<bool, string> CyraViaCashierLogin(string cashierNo, string cashierName, string branchNo, string branchName)
        {
            var res = Post<string>("CashierLogin", new { cashierNo, cashierName, branchNo, branchName });
            // The data field is dropped. msg is returned whether or not the login succeeded.
            return new Tuple<bool, string>(res.Success, res.msg);
        }

        public ReturnModel<List<storeClerkResp>> CyraViaGetStoreClerk(string branchNo)
        {
            // On failure the clerk list in Data is whatever the envelope held, which is null for a
            // Post-side failure.
            return ToReturnModel(Post<List<storeClerkResp>>("GetStoreClerk", new { branchNo }));
        }

        /// <summary>
        /// 实体卡充值(金额为分)
        /// </summary>
        public ReturnModel<entityCardRechargeResp> CyraViaEntityCardRecharge(int rechargeMoney, string tradeNo, string payWay, string ruleNo, string orderNo, string entityCardNo, int giveMoney, string branchNo, string cashierNo)
        {
            // Money values go out exactly as given, so 12.50 yuan must arrive as 1250. The card is
            // named by entityCardNo.
            return ToReturnModel(Post<entityCardRechargeResp>("EntityCardRecharge", new { rechargeMoney, tradeNo, payWay, ruleNo, orderNo, entityCardNo, giveMoney, branchNo, cashierNo }));
        }

        /// <summary>
        /// 会员储值充值(金额为分)
        /// </summary>
        public ReturnModel<memberRechargeResp> CyraViaMemberRecharge(int rechargeMoney, string tradeNo, string payWay, string ruleNo, string orderNo, string userId, int giveMoney, string branchNo, string cashierNo)
        {
            // Same body shape as the entity card recharge, except the target is userId instead of
            // entityCardNo.
            return ToReturnModel(Post<memberRechargeResp>("MemberRecharge", new { rechargeMoney, tradeNo, payWay, ruleNo, orderNo, userId, giveMoney, branchNo, cashierNo }));
        }

        public ReturnModel<List<rechargeRuleResp>> CyraViaGetRechargeRuleList(string userId, string branchNo)
        {
            // Rules are asked for per userId and branchNo. The body has no amount.
            return ToReturnModel(Post<List<rechargeRuleResp>>("GetRechargeRuleList", new { userId, branchNo }));
        }

        /// <summary>
        /// 购物卡预付扣款(金额为分，serialNo为本单内的序号)
        /// </summary>
        public Tuple<bool, string> CyraViaEntityShopCardPrePay(string entityCardNo, string userId, int payMoney, string orderNo, string branchNo, string cashierNo, string serialNo)
        {
            var res = Post<string>("EntityShopCardPrePay", new { entityCardNo, userId, payMoney, orderNo, branchNo, cashierNo, serialNo });
            // Item2 holds the reply's data string on success but msg on failure, so callers must
            // check Item1 before using Item2 as a result.
            return new Tuple<bool, string>(res.Success, res.Success ? res.data : res.msg);
        }

        /// <summary>
        /// 会员预付扣款；balanceType见KmMembershipSatusEnumHepler.ZT.VipBalanceType，储值需密码
        /// </summary>
        public Tuple<bool, string> CyraViaVipPrePay(string cardNo, string userId, int payMoney, string orderNo, string branchNo, string cashierNo, string serialNo, int payType, int balanceType, string password)
        {
            // payType and balanceType are sent as plain ints with no checking here. password goes
            // in the same JSON body as the other fields.
            var res = Post<string>("VipPrePay", new { cardNo, userId, payMoney, orderNo, branchNo, cashierNo, serialNo, payType, balanceType, password });
            return new Tuple<bool, string>(res.Success, res.Success ? res.data : res.msg);
        }

        /// <summary>
        /// 提交本单的全部预付扣款
        /// </summary>
        public Tuple<bool, string> CyraViaVipPrePaySubmit(string orderNo)
        {
            var res = Post<string>("VipPrePaySubmit", new { orderNo });
            // Only the outcome and msg are returned; any data in the reply is ignored.
            return new Tuple<bool, string>(res.Success, res.msg);
        }

        /// <summary>
        /// 回滚本单的预付扣款(retryIndex为第几次重试)；成功时为true
        /// </summary>
        public bool CyraViaVipPrePayReturnMoneyTask(string orderNo, int payMoney, int retryIndex, string serialNo, string branchNo, string cashierNo)
        {
            // Only the Success flag is kept; msg and data are discarded, so a caller retrying with
            // a higher retryIndex learns only pass or fail.
            return Post<string>("VipPrePayReturnMoney", new { orderNo, payMoney, retryIndex, serialNo, branchNo, cashierNo }).Success;
        }

        /// <summary>
        /// 退款到会员卡/实体卡；Item1为0表示成功，否则为中台code，Item2为说明
        /// </summary>
        public Tuple<int, string> CyraViaVipPrePayReturnMoney(string orderNo, int returnMoney, string returnType, string branchNo, string cashierNo, string cardNo, string payType, string cardSource, string userId)
        {
            var res = Post<string>("VipReturnMoney", new { orderNo, returnMoney, returnType, branchNo, cashierNo, cardNo, payType, cardSource, userId });
            // Collapses the envelope to an int status: 0 on success, otherwise the platform code.
            // A transport or parse failure from Post therefore arrives as -1.
            return new Tuple<int, string>(res.Success ? 0 : (res.code == 0 ? -1 : res.code), res.msg);
        }

        /// <summary>
        /// 商家助手的零售单上报中台(计算积分)
        /// </summary>
        public Tuple<bool, string, UploadOrderRespose> CyraViaOrderUploadDWT(MaPrVipCostAndPayReq req, string orderNo, string userId, string cashierNo)
        {
            // Unwraps MaPrInsertPosSaleModel (null when req is null) and delegates to the overload
            // below, so both entry points send the same body.
            return CyraViaOrderUploadDWT(req?.MaPrInsertPosSaleModel, orderNo, userId, cashierNo);
        }

        /// <summary>
        /// 商家助手的零售单(不含会员卡支付部分)上报中台
        /// </summary>
        public Tuple<bool, string, UploadOrderRespose> CyraViaOrderUploadDWT(MaPrInsertPosSaleReReq sale, string orderNo, string userId, string cashierNo)
        {
            // The sale's master, detail and pay collections are serialized as they are, without
            // the yuan-to-fen rounding done by CyraViaOrderUpload. A null sale sends null master,
            // goods and pays.
            var body = new
            {
                orderNo,
                userId,
                cashierNo,
                master = sale?.SalesMaster,
                goods = sale?.SalesDetail,
                pays = sale?.SalesPayDetail
            };
            // Uses the same OrderUpload action as CyraViaOrderUpload, but with this differently
            // shaped body.
            var res = Post<UploadOrderRespose>("OrderUpload", body);
            return new Tuple<bool, string, UploadOrderRespose>(res.Success, res.msg, res.data);
        }

        /// <summary>
        /// 退货单上报中台(退回积分)
        /// </summary>
        public CyraViaResponseResult<refundOrderResponse> CyraViaUploadErpRefundOrder(string orderNo, string branchNo, string cashierNo, List<MaTSalessDetailReq> goods)
        {
            // Returns the raw envelope, so callers must check Success and then read data or msg
            // themselves.
            return Post<refundOrderResponse>("UploadRefundOrder", new { orderNo, branchNo, cashierNo, goods });
        }

        /// <summary>
        /// 按会员号/卡号/手机号查会员；Item1为会员(没有时为null)，Item2为说明
        /// </summary>
        public Tuple<vipInfoCoreResp, string> CyraViaGetVipInfoCore(string vipNo)
        {
            var res = Post<vipInfoCoreResp>("GetVipInfo", new { vipNo });
            // data is discarded whenever the call fails, so Item1 is null both when no member is
            // found and on a transport error. Item2 carries msg in either case.
            return new Tuple<vipInfoCoreResp, string>(res.Success ? res.data : null, res.msg);
        }

        public Tuple<List<vipInfoCoreResp>, string> CyraViaGetVipInfoCoreList(string vipNo)
        {
            var res = Post<List<vipInfoCoreResp>>("GetVipInfoList", new { vipNo });
            // The list variant follows the same rule: the list is null on any failure, with msg in
            // Item2.
            return new Tuple<List<vipInfoCoreResp>, string>(res.Success ? res.data : null, res.msg);
        }

        public Tuple<entityCardResp, string> CyraViaGetEntityCard(string entityCardNo)
        {
            var res = Post<entityCardResp>("GetEntityCard", new { entityCardNo });
            // The entity card is null on failure, with msg alongside in Item2.
            return new Tuple<entityCardResp, string>(res.Success ? res.data : null, res.msg);
        }

        public Tuple<List<entityCardResp>, string> CyraViaGetEntityCardList(string entityCardNo)
        {
            var res = Post<List<entityCardResp>>("GetEntityCardList", new { entityCardNo });
            // The card list is null on failure, with msg in Item2.
            return new Tuple<List<entityCardResp>, string>(res.Success ? res.data : null, res.msg);
        }

        /// <summary>
        /// 新增会员；成功时Data为中台的会员号userId
        /// </summary>
        public ReturnModel<string> CyraViaAddMember(addMemberReq req)
        {
            // req itself is serialized as the body, so its property names become the JSON field
            // names.
            return ToReturnModel(Post<string>("AddMember", req));
        }

        public ReturnModel<List<memberGradeResp>> CyraViaGetMemberGrade()
        {
            // Posts an empty JSON object as the body.
            return ToReturnModel(Post<List<memberGradeResp>>("GetMemberGrade", new { }));
        }
    }
}
