/*
 * Customer data access against a per-customer database, chosen by AbsCustomerDI.Create for product
 * code "15". GetDBHelper resolves the connection string for CustId through MELROVANConnHelper, and
 * GetCustomerListQuery sends the row version and operator id.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI
{
    public class CustomerXWZXDI : AbsCustomerDI
    {
        public string CustId { get; set; }
        public CustomerXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The lookup runs on every call, so each query inherited from AbsCustomerDI resolves
            // the connection string for this CustId again.
            var xwConnStr = MELROVANConnHelper.Create(CustId).GetConnectStr();
            return AbsHelper.CreateXWZXDBHelper(xwConnStr);
        }
        public override ReturnModel<DataSet> GetCustomerListQuery(MaPrGetCustomerListQueryReq req)
        {
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@row_version",Value=req.RowVersion},
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value=req.OperId}
                };
            return GetDBHelper().SelectSqlByDataSet(Common.Imp.Sys.ProcessRMType.SqlStore, "ma_pr_get_customer_list_query", p);
        }
    }

}
