/*
 * Runs the request-goods item summary query. It packs the request's date range, branch, supplier,
 * item, item sub number, operator and login branch into VarChar parameters. It passes them to the
 * helper from GetDBHelper, which executes the stored procedure ma_pr_get_request_itemsum and
 * returns the result as a ReturnModel wrapping a DataSet. The helper is fetched through
 * GetDBHelper on every query, so overriding that method changes where the query runs.
 */
using System.Data;
using System.Data.SqlClient;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Data.MerchantAssistant.RequestDI
{
    /// <summary>
    /// 请货 查询
    /// </summary>
    public class RequestProDI : AbsRequestDI
    {
        /// <summary>
        /// Returns whatever AbsHelper.CreateDefaultDBHelper supplies. No helper is stored in this
        /// class, so each call goes back to that factory.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        /// <summary>
        /// Builds the eight named parameters from the request and returns the helper's result
        /// unchanged.
        /// </summary>
        public override ReturnModel<DataSet> GetRequestItemSum(GetRequestItemSumReq req)
        {
            // Every value, dates included, is sent as VarChar with size 500. The dates therefore
            // reach the procedure in whatever text form the caller put in BeginDate and EndDate.
            // The queried branch (@branchid) and the login branch (@branchidlogin) are separate
            // parameters, filled from BranchId and BranchIdLogin.
            var dbpars = new DbPars[]
                                                    {
                new DbPars()
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@begin_date",
                    Value = req.BeginDate
                },
                new DbPars()
                {
                    SqlDbType = SqlDbType.VarChar,
                    Size = 500,
                    ParameterName = "@end_date",
                    Value = req.EndDate
                },
                    new DbPars()
                    {
                        SqlDbType = SqlDbType.VarChar,
                        Size = 500,
                        ParameterName = "@branchid",
                        Value = req.BranchId
                    },
                        new DbPars()
                        {
                            SqlDbType = SqlDbType.VarChar,
                            Size = 500,
                            ParameterName = "@supid",
                            Value = req.SupId
                        },
                            new DbPars()
                            {
                                SqlDbType = SqlDbType.VarChar,
                                Size = 500,
                                ParameterName = "@itemid",
                                Value = req.ItemId
                            },
                                new DbPars()
                                {
                                    SqlDbType = SqlDbType.VarChar,
                                    Size = 500,
                                    ParameterName = "@itemsubno",
                                    Value = req.ItemSubNo
                                },
                                new DbPars()
                                {
                                    SqlDbType = SqlDbType.VarChar,
                                    Size = 500,
                                    ParameterName = "@operid",
                                    Value = req.OperId
                                },
                                new DbPars()
                                {
                                    SqlDbType = SqlDbType.VarChar,
                                    Size = 500,
                                    ParameterName = "@branchidlogin",
                                    Value = req.BranchIdLogin
                                }
                                
                                               };


            // ProcessRMType.SqlStore is passed with the procedure name as command text, and the
            // last argument "0" is forwarded as given. Any status the ReturnModel carries reaches
            // the caller as is.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_request_itemsum", dbpars, "0");
        }
    }
}
