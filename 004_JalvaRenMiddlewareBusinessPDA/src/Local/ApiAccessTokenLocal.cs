/*
 * Exposes the access-token list query through the Local layer by passing each request unchanged to
 * ApiAccessTokenRemote.GetList.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class ApiAccessTokenLocal : Remote.ApiAccessTokenRemote
    {
        public new Stream GetList(ApiAccessTokenRequest req)
        {
            return base.GetList(req);
        }
    }
}
