/*
 * Passes the VIP payment detail query straight through, but checks the token before the payment
 * record sync and wraps the sync's outcome in a stream.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.Data;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class VipPayForDWTLocal : Remote.VipPayForDWTRemote
    {
        public new Stream GetVipPayDetail(VipPayRequest req)
        {
           return base.GetVipPayDetail(req);
        }

        /// <summary>
        /// 付款同步-全渠道
        /// </summary>
        public new Stream VipPayRecordSync(VipPayInfoRequest req)
        {
            ReturnModel<string> model = new ReturnModel<string>();
            ReturnModel<string> token = ValidateAccessToken(req.access_token);
            if (token.StatusNo != (-100).ToString() && token.StatusNo != (-15).ToString())
            {
                return Result(token);
            }

            // The sync does not call the base method. It calls ToInsertVipCost directly, and
            // Result turns its ReturnModel into the returned stream.
            model = ToInsertVipCost(req);
            return Result(model);
        }
    }
}
