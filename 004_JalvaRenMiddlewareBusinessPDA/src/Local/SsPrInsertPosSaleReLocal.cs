/*
 * Exposes sale-upload and refund-lookup endpoints, none of which validate an access token.
 * LingShouKaiDanUpload calls a two-argument overload that also yields a result model and discards
 * that model. The self-service and VIP-cost uploads and the refund query forward unchanged to
 * inherited methods of the same name.
 */
using System.IO;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SsPrInsertPosSaleReLocal : SsPrInsertPosSaleReRemote
    {
        /// <summary>
        /// 零售开单上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream LingShouKaiDanUpload(PosTSalessRequest req)
        {
            // This instance is replaced, because an out argument must be assigned by the callee.
            // Only the returned Stream reaches the caller.
            ReturnModel<SsPrInsertPosSaleRe> rtn = new ReturnModel<SsPrInsertPosSaleRe>();
            // With two arguments, this call binds to the overload taking an out parameter, not to
            // this one-argument method, so it does not recurse.
            return LingShouKaiDanUpload(req, out rtn);
        }

        /// <summary>
        /// 自助购上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ZiZhuGouUpload(PosTSalessRequest req)
        {
            return base.ZiZhuGouUpload(req);
        }

        /// <summary>
        /// 自助购上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ZiZhuGouUpload1(PosTSalessFirstRequest req)
        {
            // Takes PosTSalessFirstRequest rather than PosTSalessRequest, which lets it coexist
            // with ZiZhuGouUpload as a separate endpoint.
            return base.ZiZhuGouUpload1(req);
        }

        /// <summary>
        /// 自助购上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream VipCostZiZhuGouUpload(MaPrVipCostAndPayReq req)
        {
            return base.VipCostZiZhuGouUpload(req);
        }

        /// <summary>
        /// 退货查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetRefundGoodsLst(RefundGoodsRequest req)
        {
            return base.GetRefundGoodsLst(req);
        }
    }
}
