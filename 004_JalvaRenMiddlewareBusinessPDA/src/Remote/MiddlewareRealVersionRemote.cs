/*
 * Forwards a middleware version record to a remote endpoint and returns that endpoint's reply.
 * InsertOrUpdateZhushouVersion is built with the branchKey inherited from BaseBLL. The reply from
 * its GetBossData is sent back as raw UTF-8 bytes in a MemoryStream, not wrapped in a ReturnModel.
 */
using System.IO;
using System.Text;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using Newtonsoft.Json;
using System;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class MiddlewareRealVersionRemote : BaseBLL
    {
        /// <summary>
        /// 新建或修改中台实际版本信息接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream InsertOrUpdateMiddlewareRealVersion(MiddlewareRealVersionRequest req)
        {
            ReturnModel<string> result = new ReturnModel<string> { Data = "" };

            try
            {
                string result1 = new InsertOrUpdateZhushouVersion(base.branchKey).GetBossData<MiddlewareRealVersionRequest>(req);
                LogWriter.Current.WriteText
                             (AllowLogType.Pda, "PDA:MiddlewareRealVersion InsertOrUpdateZhushouVersion:",
                           "InsertOrUpdateZhushouVersion,  result:" + JsonConvert.SerializeObject(result));
                // The reply text is streamed unchanged, so a successful response has whatever
                // format the remote side produces.
                return new MemoryStream(Encoding.UTF8.GetBytes(result1));
            }
            catch (Exception ex)
            {

                // A ReturnModel is used only on this path: result, still holding empty Data, goes
                // through ResultException and Result.
                ResultException(ref result, ex, this.GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);

                return this.Result(result);
            }
        }
    }
}
