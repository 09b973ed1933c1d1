/*
 * Guards the inherited time-bounded system data query behind a token check. It forwards to the
 * base GetList only when validating the request's access_token yields one of two accepted status
 * codes.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SystSystemLocal : SystSystemRemote
    {
        #region 功能设计

        /// <summary>
        /// 获取限定时间内的数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(SystSystemRequest req)
        {
            var rtn = ValidateAccessToken(req.access_token);

            // Statuses are compared as strings. Only "-100" or "-15" reach the base query, and any
            // other result, null included, is returned via Result.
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
