using System.Linq;
using System.Dynamic;
using System.Data.SqlClient;

using JalvaRen.Middleware.Common.Imp.Sys;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Common.Component.Data.Model;

namespace  JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// Reads the customer id from the pos_t_ws_user_regedit table.
    /// </summary>
    public  class PosTWsUserRegedit
    {
        
        
        /// <summary>
        /// The query has no WHERE clause, so which row gets mapped when the table holds several is
        /// left to DBHelper.GetModel. When no model comes back, the null-conditional makes the
        /// method return null instead of throwing.
        /// </summary>
        public  string GetCustId( )
        {
         
           
            DbPars[] param = new DbPars[]{};

            var result = DBHelper.Instance.GetModel<JalvaRen.Middleware.Model.PDA.PosTWsUserRegedit>(ProcessRMType.SQL, "select * from pos_t_ws_user_regedit ", param, DbModelType.SqlServer);

            return result?.CustID;
        }
    }
}
