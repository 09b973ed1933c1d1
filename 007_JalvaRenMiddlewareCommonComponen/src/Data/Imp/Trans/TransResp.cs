/*
 * Describes one statement for ProcessTransHelper: its text or procedure name, its parameters and
 * its command type, which defaults to StoredProcedure.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using Newtonsoft.Json;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace JalvaRen.Middleware.Common.Component.Data.Imp.Trans
{
    public class TransResp
    {
        public string SqlStore { get; set; }

        public Model.DbPars[] Pamrs { get; set; }

        public CommandType CmdType { get; set; } = CommandType.StoredProcedure;
    }

    public class TransResp1 : TransResp
    {
        /// <summary>
        /// ProcessTransHelper2 groups requests on this connection string and runs each group on it.
        /// </summary>
        public string CurrentSqlConnStr { get; set; }
    }
}
