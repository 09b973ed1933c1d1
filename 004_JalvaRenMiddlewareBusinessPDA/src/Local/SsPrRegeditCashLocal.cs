/*
 * Passes the sign-in request unchanged to the inherited GetList and returns its Stream, with no
 * access-token check on this path.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;


namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SsPrRegeditCashLocal : SsPrRegeditCashRemote
    {
        #region 功能设计
        /// <summary>
        /// 中场签到
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(SsPrRegeditCashRequest req)
        {
            return base.GetList(req);
        }
        #endregion
    }
}
