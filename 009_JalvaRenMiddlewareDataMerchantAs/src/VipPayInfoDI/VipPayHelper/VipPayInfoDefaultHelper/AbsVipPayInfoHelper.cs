/*
 * Decides, for the default lookup path, whether member payment details come from the local
 * database alone or also from a head-office database, and builds the shared stored-procedure
 * parameters. Create first runs ma_pr_get_zb_dbset through DBHelper.Instance on SQL Server,
 * independently of the helper passed in, and logs the result. When that call succeeds with
 * pos_vip_HQ00 equal to "1", Create returns BranchLinkMainVipPayInfoHelper with a head-office
 * connection string; otherwise it returns VipPayInfoDefaultHelper. Both subclasses call GetPars,
 * so the procedure receives the same parameter list against either database.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI.VipPayHelper.VipPayInfoDefaultHelper
{
    public class AbsVipPayInfoHelper
    {
        public MaPrGetVipPayDetailReq ReqObj { set; get; }
        public DbPars[] ParmsArr { set; get; }
        public AbsHelper CurrentDBHelper { set; get; }
        public static AbsVipPayInfoHelper Create(MaPrGetVipPayDetailReq req, AbsHelper dBHelper)
        {
            AbsVipPayInfoHelper obj = null;
            var resultSetDB = DBHelper.Instance.GetRM<MaPrGetZbDbsetResp>("ma_pr_get_zb_dbset", new DbPars[] { }, DbModelType.SqlServer);
            LogWriter.Current.WriteText(AllowLogType.Pda, "AbsVipPayInfoHelper", "ma_pr_get_zb_dbset dbResult:" + JsonConvert.SerializeObject(resultSetDB));
            // Both Success and the flag value "1" are required. A failed settings call falls back
            // to the local-only helper instead of throwing.
            if (resultSetDB.Success && resultSetDB.Data.pos_vip_HQ00 == "1")
            {
                // An enabled flag with a blank host is treated as a settings error, so the lookup
                // stops with an exception instead of falling back.
                if (string.IsNullOrWhiteSpace(resultSetDB.Data.posvip_hqip))
                {
                    throw new Exception("erp【启用非IC会员卡总部付款】参数设置错误");
                }
                // Host and port are joined with a comma, the SQL Server form for an explicit port.
                // For example, host hqhost, port 1433 and database HQ give "Data
                // Source=hqhost,1433;...;Initial Catalog=HQ".
                obj = new BranchLinkMainVipPayInfoHelper();
                ((BranchLinkMainVipPayInfoHelper)obj).MainStoreDBConnStr = "Data Source=" + resultSetDB.Data.posvip_hqip + "," + resultSetDB.Data.posvip_hqport + ";User ID=<db-user>;Password=<db-password>; Initial Catalog=" + resultSetDB.Data.posvip_hqdb;
            }
            else
            {
                obj = new VipPayInfoDefaultHelper();
            }
            obj.ReqObj = req;
            obj.CurrentDBHelper = dBHelper;
            return obj;
        }
        protected DbPars[] GetPars()
        {
            List<DbPars> listPar = new List<DbPars>()
            {
                new DbPars{ SqlDbType=SqlDbType.VarChar,ParameterName="@vip_no",Value=ReqObj.VipNo},
                new DbPars{ SqlDbType=SqlDbType.VarChar,ParameterName="@pay_type",Value=ReqObj.PayType},
                new DbPars{ SqlDbType=SqlDbType.VarChar,Direction=ParameterDirection.Output,Size=255,ParameterName="@ret",Value=""},
                new DbPars{ SqlDbType=SqlDbType.VarChar,Direction=ParameterDirection.Output,Size=255,ParameterName="@msg",Value=""},
                new DbPars{ SqlDbType=SqlDbType.VarChar,Direction=ParameterDirection.Output,Size=8000,ParameterName="@ls_exei",Value=""},
            };
            // Wrapping both the code and the list in commas makes this a whole-token match. Code
            // "2" finds ",2,", but code "7" finds no ",7," even though "27" contains 7.
            if (",2,27,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
            {
                listPar.Add(new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = ReqObj.BranchNo });
            }
            return listPar.ToArray();
        }
        /// <summary>
        /// The base returns null, and each subclass overrides it with its own lookup.
        /// </summary>
        public virtual ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            return null;
        }
    }
}
