/*
 * Customer data access for several product variants. Create maps code "15" to CustomerXWZXDI,
 * which uses a per-customer database; codes "24", "5", "27", "2" and "9" to CustomerDefaultDI; and
 * any other code to CustomerWXDI. The shared methods call the chosen subclass's GetDBHelper and
 * run one stored procedure each. They list customers, copy that list into a SQLite file, read
 * price classes and update one customer. GetCustomerListQuery returns null here, and each subclass
 * overrides it with its own parameter set.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI
{
    public class AbsCustomerDI : ICustomerDI
    {
        public static AbsCustomerDI Create(string CustId)
        {
            AbsCustomerDI r = null;
            // Example: code "9" yields CustomerDefaultDI, while code "3" falls to the default
            // branch and yields CustomerWXDI. CustId is used only by the "15" branch.
            switch(SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "15":
                    r = new CustomerXWZXDI(CustId);
                    break;
                case "24":
                case "5":
                case "27":
                case "2":
                case "9":
                    r = new CustomerDefaultDI();
                    break;
                default:
                    r = new CustomerWXDI();
                    break;

            }
            return r;
        }
        /// <summary>
        /// Returns null, so each method below that calls it needs a subclass; on a plain
        /// AbsCustomerDI they raise NullReferenceException.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }
        public ReturnModel<DataSet> GetCustomerList(string rowVersion)
        {
            // A null or whitespace row version is sent as an empty string; for example, "  "
            // becomes "".
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@row_version",Value=string.IsNullOrWhiteSpace(rowVersion) ?"":rowVersion }
                };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_customer_list", p);
        }
        public void InitCustomerList(string sqliteDbPath,string rowVersion)
        {
            try
            {
                DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@row_version",Value=string.IsNullOrWhiteSpace(rowVersion) ?"":rowVersion}
                };
                // Same procedure and parameter as GetCustomerList, but with CommData.SQLTimeOut2
                // passed explicitly as the timeout.
                var obj = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_customer_list", p, Common.Component.Global.CommData.SQLTimeOut2);
                // Only the first table of the result goes to CustomerHelper, with the table name
                // "ClientInfo" and the target path. A result with null Data or no tables throws
                // here and ends up in the catch.
                CustomerHelper.Create(sqliteDbPath, obj.Data.Tables[0], "ClientInfo").InitDB();
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace under the Pda log type, then rethrows, so the
                // caller still sees the failure.
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitCustomerList  :", "InitCustomerList ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }
        public virtual ReturnModel<DataSet> GetCustomerListQuery(MaPrGetCustomerListQueryReq req)
        {
            // CustomerDefaultDI, CustomerWXDI and CustomerXWZXDI each override this.
            return null;
        }
        public ReturnModel<List<MaPrGetCustomerPifaPriceClassListResp>> GetCustomerPifaPriceClassList(MaPrGetCustomerPifaPriceClassListReq req)
        {
            // The procedure is called with an empty parameter array.
            DbPars[] p =
                {
                };
            return GetDBHelper().GetRMList<MaPrGetCustomerPifaPriceClassListResp>(ProcessRMType.SqlStore, "ma_pr_get_customer_PifaPriceClass_list", p);

        }
        public ReturnModel<string> UpdateCustomerInfo(MaPrUpdateCustomerInfoReq req)
        {
            // Blank optional fields are normalized before sending. PifaPriceDiscount and Status
            // default to "0", while Linkman, Tel, Fax, Pystr, OrderMan, RegionNo and Memo default
            // to "". CustId, CustName, PifaPriceClass, Address, Zip and CreditAmt are passed
            // unchanged. Example: a PifaPriceDiscount of " " is sent as "0", and a null Tel is
            // sent as "".
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CustId" ,Value=req.CustId},
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CustName" , Value=req.CustName },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PifaPriceClass" , Value=req.PifaPriceClass },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PifaPriceDiscount" , Value= string.IsNullOrWhiteSpace(req.PifaPriceDiscount)?"0":req.PifaPriceDiscount },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Address" , Value=req.Address},
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Zip", Value=req.Zip },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Linkman" , Value= string.IsNullOrWhiteSpace(req.LinkMan)?"":req.LinkMan},
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Tel" , Value= string.IsNullOrWhiteSpace(req.Tel)?"":req.Tel},
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Fax", Value= string.IsNullOrWhiteSpace(req.Fax)?"":req.Fax },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Pystr", Value=string.IsNullOrWhiteSpace(req.Pystr)?"":req.Pystr },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OrderMan" , Value= string.IsNullOrWhiteSpace(req.OrderMan)?"":req.OrderMan},
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RegionNo" , Value= string.IsNullOrWhiteSpace(req.RegionNo)?"":req.RegionNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Status", Value=string.IsNullOrWhiteSpace(req.Status)?"0":req.Status },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Memo", Value= string.IsNullOrWhiteSpace(req.Memo)?"":req.Memo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CreditAmt" , Value= req.CreditAmt }

                };
            // ProcessRM runs the update and returns a ReturnModel<string> rather than rows.
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_update_customer_info", p);
        }
    }
}
