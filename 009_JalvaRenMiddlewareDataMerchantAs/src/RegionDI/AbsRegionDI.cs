/*
 * Chooses a region data-access class from the configured product code and runs the region-list
 * stored procedure through the database helper that class supplies. Create reads the product code
 * from SystemSetConfigHelper. The subclasses differ only in GetDBHelper, so GetRegionList is
 * shared, and the connection it uses depends on which subclass Create returned.
 */
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.RegionDI
{
    public class AbsRegionDI
    {
        /// <summary>
        /// CustId is used only for code 15, where it selects a per-customer connection. Every other
        /// code, whether listed in the third group or not, gets RegionDefaultDI.
        /// </summary>
        public static AbsRegionDI Create(string CustId)
        {
            AbsRegionDI di = null;
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "18":
                case "4":case "19":case "21":case "29":
                    di = new RegionBLDProDI();
                    break;
                case "15":
                       di=new RegionXWZXDI(CustId);
                    break;
                case "24": case "5": case "27": case "2": case "9":
                     di=new RegionDefaultDI();
                    break;
                default:
                     di=new RegionDefaultDI();
                    break;
            }
            return di;
        }
        /// <summary>
        /// The base returns null, so GetRegionList works only on a subclass that overrides this.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }
        public virtual ReturnModel<DataSet> GetRegionList(MaPrGetRegionListReq req)
        {
            var dbpars = new DbPars[] { 
                   new DbPars{SqlDbType=SqlDbType.VarChar, Size=500, ParameterName="@AreaType", Value=req.AreaType}
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_region_list", dbpars);
        }
    }

    public class RegionDefaultDI : AbsRegionDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    public class RegionXWZXDI : AbsRegionDI
    {
         public string CustId { get;  set; }
         public RegionXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
         public override JalvaRen.Middleware.Common.Imp.Sys.DB.AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
