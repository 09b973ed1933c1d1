/*
 * Passes the member query request unchanged to the inherited GetList and returns its Stream, with
 * no access-token check on this path.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;


namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SsPrGetVipDetailLocal : SsPrGetVipDetailRemote
    {
        #region 功能设计
        /// <summary>
        /// 查询会员
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(SsPrGetVipDetailRequest req)
        {
            return base.GetList(req);
        }
        #endregion
    }
}
