/*
 * Reads template data through stored procedures on a database chosen by product code. Create
 * returns BusinessTemplateXWZXDI, bound to a CustId-specific connection, for code "15" and
 * BusinessTemplateDefaultDI for any other code. Each query calls GetDBHelper, builds VarChar
 * parameters starting from the request's row version and returns the procedure's result as a
 * DataSet. The base GetDBHelper returns null, so the queries only work on a subclass instance.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalvaRen.Middleware.Data.MerchantAssistant.BusinessTemplateDI
{
    public class AbsBusinessTemplateDI
    {
        public static AbsBusinessTemplateDI Create(string CustId)
        {
            AbsBusinessTemplateDI r = new AbsBusinessTemplateDI();
            // The product code is read from the global system settings on every call, so the type
            // returned follows the configuration at that moment.
            if(SystemSetConfigHelper.Current.SystemSetModel.Product.Code=="15")
            {
                r = new BusinessTemplateXWZXDI(CustId);
            }
            else
            {
                r = new BusinessTemplateDefaultDI();
            }
            return r;
        }
        /// <summary>
        /// Subclasses override this to name the database; on a plain AbsBusinessTemplateDI the
        /// queries below raise NullReferenceException.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }

        public ReturnModel<DataSet> GetTemplateList(BusinessTemplateReq req)
        {
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@row_version",Value=req.RowVersion}
                };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_template_list", p);
        }

        public  ReturnModel<DataSet> GetBranchTemplateList(BusinessTemplateReq req)
        {
            DbPars[] p =
                {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@row_version",Value=req.RowVersion}
                };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_branchtemplate_list", p);

        } 
        public virtual ReturnModel<DataSet> GetItemTemplateList(BusinessTemplateReq req)
        {
            List<DbPars> pList = new List<DbPars>() {
                    new DbPars() { SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@row_version",Value=req.RowVersion}
                    };
            // Commas on both sides keep codes whole. For example, code "27" becomes ",27,", which
            // matches, so @TemplateNo, @ItemId and @rowcount are added. Code "7" becomes ",7,",
            // which the list does not contain, so only @row_version is sent.
            if (",9,2,27,22,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
            {
                pList.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@TemplateNo", Value = req.TemplateNo });
                pList.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId });
                // QueryCount is sent under the name @rowcount.
                pList.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@rowcount", Value = req.QueryCount });
            }
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_itemtemplate_list", pList.ToArray());
        }

    }
}
