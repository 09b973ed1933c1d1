/*
 * Gates the PDA info lookup on the caller's access token. GetList validates req.access_token first
 * and forwards to the inherited GetList only when validation reports one of two accepted status
 * codes. GetList2 forwards to the inherited GetList2 with no token check. Both return the Stream
 * the inherited code builds.
 */
using System.IO;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class PdaInfoLocal : PdaInfoRemote
    {
        #region 通用模块
        /// <summary>
        /// Pda登录验证
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(PdaInfoRequest req)
        {
            var rtn = ValidateAccessToken(req.access_token);

            // StatusNo is compared as text, so only the exact strings "-100" and "-15" continue.
            // Any other status, null included, is serialized by Result and sent back in place of
            // the data.
            if (rtn.StatusNo != (-100).ToString() && rtn.StatusNo != (-15).ToString())
            {
                return Result(rtn);
            }
            else
            {
                return base.GetList(req);
            }
        }

        /// <summary>
        /// Pda登录验证(用户名和密码都要加密)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList2(PdaInfoRequest2 req)
        {
            return base.GetList2(req);
        }
        #endregion
    }
}
