/*
 * Passes the cashier request unchanged to the inherited GetCashier and returns its Stream, with no
 * access-token check on this path.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;


namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SsPrGetCashierLocal : SsPrGetCashierRemote
    {
        #region 功能设计
        /// <summary>
        /// 收银员
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCashier(SsPrGetCashierRequest req)
        {
            return base.GetCashier(req);
        }
        #endregion
    }
}
