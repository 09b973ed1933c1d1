/*
 * Relays a sector-and-password request to a remote service after the signature check and streams
 * the service's reply back as UTF-8 text.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;
using System.Text;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class SectorAndPwdRemote : AccessTokenBaseBLL
    {

        public Stream GetSectorAndPwd(SectorAndPwdRequest req)
        {
            ReturnModel<string> response = new ReturnModel<string>
            {
                Data = ""
            };
            try
            {
                if(EncryptHelper.ValidateSig<SectorAndPwdRequest>(req) != req.sig)
                {
                    response.Message = "签名错误";
                    response.Success = false;
                    return Result(response);
                }
                var dta =new SectorAndPwd(branchKey).GetBossData<SectorAndPwdRequest>(req);
                // The success path bypasses Result and returns the remote text as-is rather than
                // wrapped in a ReturnModel. Only the signature-failure and exception paths produce
                // the standard envelope, so callers must handle both formats.
                MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(dta));
                return stream;
            }
            catch (Exception ex)
            {
                this.ResultException<string>(ref response, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(response);
            }
        }
    }
}
