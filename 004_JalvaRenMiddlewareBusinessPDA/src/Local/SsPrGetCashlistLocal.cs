/*
 * Passes the payment-method list request unchanged to the inherited GetList and returns its
 * Stream, with no access-token check on this path.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;


namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SsPrGetCashlistLocal : SsPrGetCashlistRemote
    {
        #region 功能设计
        /// <summary>
        /// 支付方式
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(SsPrGetCashlistRequest req)
        {
            return base.GetList(req);
        }
        #endregion
    }
}
