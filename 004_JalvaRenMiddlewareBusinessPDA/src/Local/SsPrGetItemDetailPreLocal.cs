/*
 * Passes the promotion upload request unchanged to the inherited Upload and returns its Stream,
 * with no access-token check on this path.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.IO;


namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SsPrGetItemDetailPreLocal : SsPrGetItemDetailPreRemote
    {
        #region 功能设计
        /// <summary>
        /// 上传单品发布促销
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream Upload(SsPrGetItemDetailPreRequest req)
        {
            return base.Upload(req);
        }
        #endregion
    }
}
