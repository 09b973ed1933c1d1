/*
 * Guards the inherited price-change query behind a token check. The request goes on to the base
 * GetList only when ValidateAccessToken on its access_token reports one of two accepted status
 * codes.
 */
using System.IO;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class PostSpecPriceLocal : PostSpecPriceRemote
    {
        #region 通用模块
        /// <summary>
        /// Pda获取商品变价数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(PostSpecPriceRequest req)
        {
            var rtn = ValidateAccessToken(req.access_token);

            // Any status other than the strings "-100" and "-15" makes the validation result
            // itself the response, and the base query never runs.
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
