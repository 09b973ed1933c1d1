using System.Data;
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
    /// Reads and updates rows of pos_t_ws_severinfo keyed by Wy_type. Update rewrites Link_url with
    /// a parameterized UPDATE, and GetModel maps the row selected by the same key. Both compare
    /// against RTRIM(Wy_type), so trailing spaces stored in the column do not block a match.
    /// </summary>
    public  class PosTWsSeverinfo
    {
         
        /// <summary>
        /// Blank arguments become a single space " " rather than "". Every row whose trimmed
        /// Wy_type matches gets the new Link_url, so one call can change several rows.
        /// </summary>
        public   ReturnModel<string> Update( string Link_url, string Wy_type)
        {

           DbPars[] param = new DbPars[2]{  new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size =255, ParameterName = "@Link_url", Value = string.IsNullOrWhiteSpace(Link_url) ? " " :Link_url } ,
 new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@Wy_type", Value = string.IsNullOrWhiteSpace(Wy_type) ? " " :Wy_type }  
};

return
DBHelper.Instance.ProcessRM(ProcessRMType.SQL,
"update pos_t_ws_severinfo set Link_url=@Link_url where RTRIM(Wy_type)=@Wy_type", param, DbModelType.SqlServer);
}
/// <summary>
/// Uses the same blank-to-space rule and RTRIM match as Update, so a type written by Update is
/// found again here.
/// </summary>
public JalvaRen.Middleware.Model.PDA.PosTWsSeverinfo GetModel( string Wy_type)
{

DbPars[] param = new DbPars[1]{  new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@Wy_type", Value = string.IsNullOrWhiteSpace(Wy_type) ? " " :Wy_type }  
};

return 
DBHelper.Instance.GetModel<JalvaRen.Middleware.Model.PDA.PosTWsSeverinfo>(ProcessRMType.SQL,
"select * from pos_t_ws_severinfo   where RTRIM(Wy_type)=@Wy_type", param, DbModelType.SqlServer);
}
    }
}
