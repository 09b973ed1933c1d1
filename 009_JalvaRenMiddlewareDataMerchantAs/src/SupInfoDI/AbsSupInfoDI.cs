/*
 * Supplier data access for the merchant assistant. A factory picks a subclass by the configured
 * product code, and that subclass supplies the database helper used by the shared query methods.
 * Each query builds VarChar parameters, turning null or whitespace input into an empty string. It
 * then calls a stored procedure through GetDBHelper and returns either a DataSet or a typed list
 * in a ReturnModel. InitSupInfo reads the supplier list with a longer timeout and copies its first
 * table into a SQLite file.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SupInfoDI
{
    /// <summary>
    /// Create never builds this base type, only a subclass, and each of the four subclasses
    /// overrides GetDBHelper.
    /// </summary>
    public class AbsSupInfoDI
    {
        /// <summary>
        /// 创建供应商操作数据接口实例
        /// </summary>
        public static AbsSupInfoDI Create(string CustId)
        {
            AbsSupInfoDI di = null;
            // The code comes from global settings, so every instance gets the same subclass under
            // one configuration. CustId is kept only by SupInfoXWZXDI; for example, code "19"
            // yields SupInfoWXDI and drops CustId.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "15":
                    di = new SupInfoXWZXDI(CustId);
                    break;
                case "4":
                case "29":
                case "19":
                case "21":
                case "18":
                    di = new SupInfoWXDI();
                    break;
                case "24":
                case "5":
                case "27":
                case "2":
                case "9":
                    di = new SupInfoYSZYDI();
                    break;
                //默认
                default:
                    // Unlisted codes, including a null code, fall through to this branch.
                    di = new SupInfoDefaultDI();
                    break;
            }
            return di;
        }

        /// <summary>
        /// 获取数据介质操作帮助类(虚方法)
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            // Each query method calls this, so an object that kept this null result would throw on
            // its first query.
            return null;
        }

        /// <summary>
        /// 获取供应商列表
        /// </summary>
        public ReturnModel<DataSet> GetSupList(string operId)
        {
            // A blank operator ID becomes an empty string, so the procedure never receives null;
            // the other parameter arrays follow the same rule.
            DbPars[] pars ={ 
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(operId) ? "" : operId }
                      };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_sup_list", pars);
        }

        /// <summary>
        /// 获取供应商详情
        /// </summary>
        /// <param name="supId">供应商编号</param> 
        public ReturnModel<DataSet> GetSupDetail(string supId)
        {
            DbPars[] pars ={ 
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupId", Value = string.IsNullOrWhiteSpace(supId) ? "" : supId }
                      };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_sup_detail", pars);
        }

        /// <summary>
        /// 更新供应信息
        /// </summary>
        public ReturnModel<DataSet> UpdateSupInfo(UpdateSupInfoReq req)
        {
            // Blank text fields become empty strings, but a blank DeductAmt becomes "0" so the
            // amount still holds a number. Status is passed as received, and a null req throws
            // before any database call.
            DbPars[] pars ={ 
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupId", Value = string.IsNullOrWhiteSpace(req.SupId) ? "" : req.SupId },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupName", Value = string.IsNullOrWhiteSpace(req.SupName) ? "" : req.SupName },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Linkman", Value = string.IsNullOrWhiteSpace(req.Linkman) ? "" : req.Linkman },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 200, ParameterName = "@Tel", Value = string.IsNullOrWhiteSpace(req.Tel) ? "" : req.Tel },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Address", Value = string.IsNullOrWhiteSpace(req.Address) ? "" : req.Address },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RegionNo", Value = string.IsNullOrWhiteSpace(req.RegionNo) ? "" : req.RegionNo },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Status", Value = req.Status },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OrderMan", Value = string.IsNullOrWhiteSpace(req.OrderMan) ? "" : req.OrderMan },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SaleWay", Value = string.IsNullOrWhiteSpace(req.SaleWay) ? "" : req.SaleWay },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@DeductAmt", Value =string.IsNullOrWhiteSpace(req.DeductAmt) ? "0" : req.DeductAmt },
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Memo", Value = string.IsNullOrWhiteSpace(req.Memo) ? "" : req.Memo }
                      };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_update_sup_info", pars);
        }

        /// <summary>
        /// 获取供应商列表
        /// </summary>
        public ReturnModel<List<MaPrGetSupplierListResp>> GetSupplierList(string rowVersion)
        {
            DbPars[] pars ={ 
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = string.IsNullOrWhiteSpace(rowVersion) ? "" : rowVersion }
                      };
            // Same procedure as InitSupInfo, but each row is mapped into MaPrGetSupplierListResp
            // and no explicit timeout is passed.
            return GetDBHelper().GetRMList<MaPrGetSupplierListResp>(ProcessRMType.SqlStore, "ma_pr_get_supplier_list", pars);
        }

        /// <summary>
        /// 获取供应商数据集列表
        /// </summary>
        /// <param name="operId">登陆操作人工号</param> 
        public virtual ReturnModel<List<MaPrGetSupplierListQueryResp>> GetSupplierListQuery(string operId, string queryType, string sheettype)
        {
            // This base version sends only @OperId. queryType and sheettype are ignored here and
            // used only by the SupInfoWXDI and SupInfoYSZYDI overrides.
            DbPars[] pars ={ 
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(operId) ? "" : operId }
                      };
            return GetDBHelper().GetRMList<MaPrGetSupplierListQueryResp>(ProcessRMType.SqlStore, "ma_pr_get_supplier_list_query", pars);
        }

        /// <summary>
        /// 初始化供应商信息
        /// </summary>
        public void InitSupInfo(string sqliteDbPath, string rowVersion)
        {
            try
            {

                //执行操作
                DbPars[] pars ={ 
                               new DbPars { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = string.IsNullOrWhiteSpace(rowVersion) ? "" : rowVersion }
                            };
                // Only this call passes CommData.SQLTimeOut2 as its timeout.
                var rs = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_supplier_list", pars, CommData.SQLTimeOut2);
                // Only the first result table is written, into the SupInfo table at sqliteDbPath.
                // A result with no Data or no tables throws here and falls into the catch.
                SupInfoHelper.Create(sqliteDbPath, rs.Data.Tables[0], "SupInfo").InitDB();
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged under the Pda type, then the exception is
                // thrown again to the caller.
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitSpecPrice  :", "InitSpecPrice ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }
    }
}
