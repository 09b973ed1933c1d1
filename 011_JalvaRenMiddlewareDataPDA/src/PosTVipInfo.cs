using System.Data;
using System.Dynamic;
using System.Data.SqlClient;

using JalvaRen.Middleware.Common.Imp.Sys;
using Newtonsoft.Json;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;

namespace  JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// Looks up pricing attributes for a membership card. A lazily created shared instance runs one
    /// SQL query that joins the card to its card type and derives a preferential flag and a
    /// discount rate, then maps the row into PosTVipInfoResp.
    /// </summary>
    public  class PosTVipInfo
    {
        
        private static  PosTVipInfo instanse = null;
        /// <summary>
        /// Creates the instance on first access and returns the same object on every later call.
        /// </summary>
        public static   PosTVipInfo Instance
        {
             get {
                if (instanse == null) {
                    instanse = new PosTVipInfo();
                }
                return instanse;
            }
        }

        public   PosTVipInfoResp  GetVipInfo(string vip_no)
        {
            // A blank card number becomes "", declared with a length of 255.
            DbPars[] param = new DbPars[1]{  new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@vip_no", Value = string.IsNullOrWhiteSpace(vip_no) ? "" :vip_no } 
};

              
            // yh_flag is the 4th character of memo, with a null memo treated as '1111'; a memo of
            // '1110' gives '0', and 'ab' gives '' and so falls back to '1'. vip_discount maps
            // NULL, 0 and any value of 1 or more to 1, so 0.85 stays 0.85 and 1.2 becomes 1. The
            // INNER JOIN returns no row for a card whose card_type has no entry in pos_t_vip_type.
            string sql = "SELECT (case when substring(isnull(memo,'1111'),4,1) = '' or substring(isnull(memo,'1111'),4,1) is null then '1' else substring(isnull(memo,'1111'),4,1) END) yh_flag\t,\r\n\t\t        etype.sale_way as SaleWay ,\r\n\t\t        (case when isnull( etype.discount,1) = 0 THEN 1 WHEN  isnull( etype.discount,1) >= 1 THEN 1 ELSE isnull( etype.discount,1) END) vip_discount  ,\r\n\t\t       vip.card_type\r\n\t\t    FROM pos_t_vip_info vip \r\n\t\t    INNER JOIN pos_t_vip_type etype ON ( vip.card_type = etype.type_id )\r\n\t\t    WHERE vip.card_no = @vip_no\t ";
     return    DBHelper.Instance.GetModel<PosTVipInfoResp>(ProcessRMType.SQL, sql, param, DbModelType.SqlServer);
         }
    }
}
