/*
 * Guards the inherited sales-master query behind a token check. It forwards to the base GetList
 * only when validating the request's access_token yields one of two accepted status codes.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SmtSalesTicketOriMasterLocal: SmtSalesTicketOriMasterRemote
    {
        #region 功能设计
        /// <summary>
        /// 查询单品的销售流水
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(SmtSalesTicketOriMasterRequest req)
        {
            var rtn = ValidateAccessToken(req.access_token);

            // Only the exact strings "-100" and "-15" let the query run. Any other status, null
            // included, is turned into the response by Result.
            if (rtn.StatusNo != (-100).ToString() && rtn.StatusNo != (-15).ToString())
            {
                return Result(rtn);
            }
            else
            {
                return base.GetList(req);
            }
        }
        #endregion
    }
}
