/*
 * Charges a membership card and reads its balance through two stored procedures, using a lazily
 * created shared instance. VipPay sends the payment fields to ss_Pr_d_vippay with an output
 * parameter for an error message and hands the caller's object array to DBHelper by reference.
 * GetCardBalanch maps the result of ss_Pr_get_cardbalanch into GetCardbalanchResq.
 */
using System.Data;
using System.Dynamic;
using System.Data.SqlClient;

using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Common.Component.Data.Model;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Data.PDA;

namespace  JalvaRen.Middleware.Data.PDA
{
    public  class SsPrDvippayDI
    {
        private static  SsPrDvippayDI instanse = null;
        /// <summary>
        /// Creates the instance on first access and returns the same object on every later call.
        /// </summary>
        public  static   SsPrDvippayDI Instance
       {
             get {
                if (instanse == null) {
                    instanse = new SsPrDvippayDI();
                }
                return instanse;
            }
        }
        /// <summary>
        /// The obj array is passed on by ref to the ProcessRM overload that takes it, so whatever
        /// that overload assigns to it is visible to the caller after the call.
        /// </summary>
        public   ReturnModel<string> VipPay( SsPrDvippayReq req, ref object[] obj) 
        {

            // Blank text fields become "", and trans_amt is bound as given. @err_msg is declared
            // as an Output parameter with Size 255, because an output VarChar needs a length for
            // the procedure to write text back into it.
            DbPars[] param = new DbPars[]{  
                 new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@card_id", Value = string.IsNullOrWhiteSpace(req.card_id) ? "" :req.card_id   },
                 new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@trans_amt", Value = req.trans_amt },
                 new DbPars( ){ SqlDbType = SqlDbType.VarChar,  ParameterName = "@branch_no", Value =string.IsNullOrWhiteSpace(req.branch_no) ? "" :req.branch_no    },
                 new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@order_no", Value =string.IsNullOrWhiteSpace(req.order_no) ? "" :req.order_no  },
                 new DbPars( ){ SqlDbType = SqlDbType.VarChar,  ParameterName = "@encryptBalance", Value =string.IsNullOrWhiteSpace(req.encryptBalance) ? "" :req.encryptBalance    },
               new DbPars( ){ SqlDbType = SqlDbType.VarChar,  Direction= ParameterDirection.Output, Size=255,ParameterName = "@err_msg", Value = ""   }  };
        
            return   DBHelper.Instance.ProcessRM("ss_Pr_d_vippay", param, ref  obj, DbModelType.SqlServer);

        }


        /// <summary>
        /// A blank card number is sent as "", and the single model GetModel maps from the
        /// procedure's result is returned directly.
        /// </summary>
        public GetCardbalanchResq GetCardBalanch(string vipNo)
        {
            DbPars[] param = new DbPars[]{  
                 new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@vip_no", Value = string.IsNullOrWhiteSpace(vipNo) ? "" :vipNo   }
             };
            return DBHelper.Instance.GetModel<GetCardbalanchResq>(ProcessRMType.SqlStore, "ss_Pr_get_cardbalanch", param, DbModelType.SqlServer);
        }
        



    }
}
