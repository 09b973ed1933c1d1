/*
 * Exposes two operator endpoints, GetList and GetSatOperator, which take different request types.
 * Each forwards its request unchanged to the inherited method of the same name and returns that
 * Stream, and neither validates an access token here.
 */
using System.IO;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SatOperatorLocal : SatOperatorRemote
    {
        #region 功能设计

        /// <summary>
        /// 登录用户与手机绑定
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(SatOperatorRequest req)
        {
            return base.GetList(req);
        }

        /// <summary>
        /// 用户登陆接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSatOperator(SatOperatorRequest1 req)
        {
            // The request type is SatOperatorRequest1, not the SatOperatorRequest used by GetList,
            // so the two calls cannot share a payload.
            return base.GetSatOperator(req);
        }
        #endregion
    }
}
