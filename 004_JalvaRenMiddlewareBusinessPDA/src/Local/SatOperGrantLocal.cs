/*
 * Passes the operator-grant request unchanged to the inherited GetList and returns its Stream,
 * with no access-token check on this path.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SatOperGrantLocal : SatOperGrantRemote
    {
        #region 功能设计
        /// <summary>
        /// 操作员新增，修改
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(SatOperGrantRequest req)
        {
            return base.GetList(req);
        }
        #endregion
    }
}
