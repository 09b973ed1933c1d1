/*
 * Reads the most recently updated IP and port row from pda_t_restful_config on the default
 * database. It adds the configured product code and rewraps the list result as a single-object
 * result, served through the shared Instance.
 */
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqlDI
{
    /// <summary>
    /// 本机 REST 服务的 IP 与端口（pda_t_restful_config，取最近修改的一行），并带上当前产品编码
    /// </summary>
    public class PdaRestfulConfigDI
    {
        public static PdaRestfulConfigDI Instance { get; } = new PdaRestfulConfigDI();

        /// <summary>
        /// A table without rows gives Success true and Data null.
        /// </summary>
        public ReturnModel<PdaRestfulConfigResp> GetPdaRestfulConfig()
        {
            var list = AbsHelper.CreateDefaultDBHelper().GetRMList<PdaRestfulConfigResp>(ProcessRMType.SQL,
                "select top 1 ip as Ip, port as Port from pda_t_restful_config order by lastupdatetime desc", new DbPars[0]);
            // Data may be null when the query fails; the null-conditional keeps that case and an
            // empty table from throwing, and both leave config null.
            var config = list.Data?.FirstOrDefault();
            if (config != null)
            {
                // SystemSetModel and Product are both null-checked, so a missing setting leaves
                // the code null.
                config.ProductCodeForMerchantAssistant = SystemSetConfigHelper.Current.SystemSetModel?.Product?.Code;
            }
            // Status fields are copied from the list result. RecordCount is 0 or 1 because the
            // query takes top 1.
            return new ReturnModel<PdaRestfulConfigResp>
            {
                Success = list.Success,
                StatusNo = list.StatusNo,
                Message = list.Message,
                ExtInfo = list.ExtInfo,
                RecordCount = list.Data?.Count ?? 0,
                Data = config
            };
        }
    }
}
