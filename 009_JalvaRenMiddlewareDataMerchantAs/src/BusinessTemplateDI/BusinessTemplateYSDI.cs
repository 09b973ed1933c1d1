/*
 * Sends a template item download query to a stored procedure and returns its result sets as a
 * DataSet. GetItemTemplateList takes its database access from GetDBHelper, so overriding that one
 * method changes which database the query runs against.
 */
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.BusinessTemplateDI
{
    public class BusinessTemplateYSDI : AbsBusinessTemplateDI
    {
        /// <summary>
        /// 获取当前所使用的数据库
        /// </summary>
        /// <returns></returns>
        public override AbsHelper GetDBHelper()
        {
            // Each call asks the factory for the default helper. The query method calls this just
            // before running, and no helper is kept in a field.
            return AbsHelper.CreateDefaultDBHelper();
        }

        /// <summary>
        /// 模板商品下载
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public override ReturnModel<DataSet> GetItemTemplateList(BusinessTemplateReq req)
        {

            // All four request values are sent as VarChar(500), including the row count from
            // QueryCount, so the procedure receives them as strings. Null request fields are
            // passed on without any substitution.
            DbPars[] pars = new DbPars[] {
                                            new DbPars{SqlDbType = SqlDbType.VarChar ,Size=500, ParameterName="@row_version",Value=req.RowVersion },
                                               
                                            new DbPars{SqlDbType =SqlDbType.VarChar,Size=500, ParameterName="@TemplateNo",Value=req.TemplateNo},
                                             new DbPars{SqlDbType = SqlDbType.VarChar ,Size=500, ParameterName="@ItemId", Value=req.ItemId},
                                               new DbPars{SqlDbType = SqlDbType.VarChar ,Size=500, ParameterName="@rowcount", Value=req.QueryCount}  };
            // SqlStore is given a bare procedure name here, while ItemYSDI uses the SQL mode with
            // a full statement text. The @ names above must match the parameters that
            // ma_pr_get_itemtemplate_list declares.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_itemtemplate_list", pars);
        }
    }
}
