/*
 * Reads and writes the local REST service address in pda_t_restful_config using plain SQL. The
 * read takes the most recently updated row. Both writes stamp lastupdatetime with the server
 * clock, so that ordering stays meaningful.
 */
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 本机REST服务(PDA、商家助手)的IP与端口，存于 pda_t_restful_config(只有一行)
    /// </summary>
    public class PdaRestfulConfig
    {
        /// <summary>
        /// 读取配置；表中没有行时Success为true、Data为null
        /// </summary>
        public ReturnModel<Model.PDA.PdaRestfulConfig> GetPdaRestfulConfig()
        {
            // top 1 with lastupdatetime desc picks the newest row if several exist, and the
            // Ip/Port aliases map the columns onto the model's properties.
            var list = DBHelper.Instance.GetRMList<Model.PDA.PdaRestfulConfig>(ProcessRMType.SQL,
                "select top 1 ip as Ip, port as Port from pda_t_restful_config order by lastupdatetime desc", new DbPars[0], DbModelType.SqlServer, "");
            // The list result is reduced to one object. Status fields are copied through,
            // RecordCount is 0 or the list count (at most 1 because of top 1), and Data is the
            // first row or null.
            return new ReturnModel<Model.PDA.PdaRestfulConfig>
            {
                Success = list.Success,
                StatusNo = list.StatusNo,
                Message = list.Message,
                ExtInfo = list.ExtInfo,
                RecordCount = list.Data?.Count ?? 0,
                Data = list.Data?.FirstOrDefault()
            };
        }

        public ReturnModel<string> Add(PdaRestfulConfigRequest req)
        {
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, "insert into pda_t_restful_config(ip,port,lastupdatetime) values(@ip,@port,getdate())", Pars(req));
        }

        public ReturnModel<string> Update(PdaRestfulConfigRequest req)
        {
            // The statement has no where clause, so it rewrites every row in the table.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, "update pda_t_restful_config set ip=@ip,port=@port,lastupdatetime=getdate()", Pars(req));
        }

        private static DbPars[] Pars(PdaRestfulConfigRequest req)
        {
            // req may be null. Both parameters then go through Str as null and are stored as empty
            // strings, as is a blank ip or port.
            return new[] { PdaSql.Str("@ip", req?.ip, 50), PdaSql.Str("@port", req?.port, 50) };
        }
    }
}
