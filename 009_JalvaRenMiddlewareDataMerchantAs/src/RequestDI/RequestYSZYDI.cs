/*
 * Serves two request-goods queries through the helper from GetDBHelper, each built from a fresh
 * parameter array with no state kept between calls. GetRequestItemSum sends the same eight
 * parameters to the same stored procedure, ma_pr_get_request_itemsum, as RequestProDI does.
 * GetRequestList sends a date range, an operator and a branch number to ma_pr_get_request_list.
 * Both return the helper's DataSet result wrapped in ReturnModel without inspecting it.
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

// ReSharper disable once CheckNamespace
namespace JalvaRen.Middleware.Data.MerchantAssistant.RequestDI
{
    /// <summary>
    /// 请货查询
    /// </summary>
    public class RequestYSZYDI : AbsRequestDI
    {
        /// <summary>
        /// Returns whatever AbsHelper.CreateDefaultDBHelper supplies on each call. Nothing is
        /// cached here, so both queries below reach the helper through this method.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        /// <summary>
        /// This body matches RequestProDI.GetRequestItemSum parameter for parameter. A change to
        /// the procedure's parameters has to be made in both classes.
        /// </summary>
        public override ReturnModel<DataSet> GetRequestItemSum(GetRequestItemSumReq req)
        {
            // All eight values go out as VarChar of size 500, with names in lower case. Branch
            // filtering uses two distinct values: @branchid from BranchId for the queried branch,
            // and @branchidlogin from BranchIdLogin for the login branch.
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


            // The procedure name is the command text under ProcessRMType.SqlStore, and "0" is
            // forwarded to the helper as given.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_request_itemsum", dbpars, "0");
        }

        /// <summary>
        /// Lists requests for one operator and branch number over a date range. It uses four
        /// parameters and a separate procedure, unlike the item summary.
        /// </summary>
        public override ReturnModel<DataSet> GetRequestList(MaPrGetRequestListReq req)
        {
            // These names are written @OperId and @BranchNo in mixed case, unlike the lower-case
            // names in GetRequestItemSum. The operator is the same request field in both, but the
            // branch here comes from BranchNo, not BranchId. Dates are again plain strings of up
            // to 500 characters, taken as the caller formatted them.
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
                                           ParameterName = "@OperId",
                                           Value = req.OperId
                                       },
                                       new DbPars()
                                       {
                                           SqlDbType = SqlDbType.VarChar,
                                           Size = 500,
                                           ParameterName = "@BranchNo",
                                           Value = req.BranchNo
                                       }
                               };

            // The helper's ReturnModel is passed back untouched, so callers see its status and
            // DataSet directly.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore,
                "ma_pr_get_request_list", dbpars, "0");
        }
    }
}
