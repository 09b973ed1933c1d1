/*
 * Reads client records incrementally and inserts a client entered on the PDA into the shared
 * supplier and customer table. Both operations go through DBHelper.Instance against SQL Server.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 客户档案(bi_t_supcust_info中supcust_flag为C的行)：增量下载与PDA新增客户
    /// </summary>
    public class BitClientInfo
    {
        public ReturnModel<List<Model.PDA.BitClientInfo>> GetList(string row_version)
        {
            // A blank row_version is sent as "-1", the same convention the other incremental
            // downloads use.
            return DBHelper.Instance.GetRMList<Model.PDA.BitClientInfo>(ProcessRMType.SqlStore, "pda_pr_get_client_info", new[] { PdaSql.Str("@row_version", string.IsNullOrWhiteSpace(row_version) ? "-1" : row_version, 50) }, DbModelType.SqlServer, "");
        }

        public ReturnModel<string> Add(BitClientInfo_InsertRequest req)
        {
            // supcust_flag is written as the literal 'C', so every row added here is a client. The
            // request's link_man is stored in the sup_man column.
            string sql = "INSERT INTO [bi_t_supcust_info]([supcust_no],[supcust_flag],[region_no],[sup_name],[sup_man],[sup_addr],[zip],[sup_tel],[sup_fax],[order_man],[pifa_priceclass]) values(@supcust_no,'C',@region_no,@sup_name,@link_man,@sup_addr,@zip,@sup_tel,@sup_fax,@order_man,@pifa_priceclass)";
            // Code, postcode, phone, fax and price-class values are limited to 50 characters; the
            // name, contact, address and order_man parameters are created without an explicit
            // size.
            DbPars[] pars =
            {
                PdaSql.Str("@supcust_no", req.supcust_no, 50), PdaSql.Str("@region_no", req.region_no, 50), PdaSql.Str("@sup_name", req.sup_name), PdaSql.Str("@link_man", req.link_man),
                PdaSql.Str("@sup_addr", req.sup_addr), PdaSql.Str("@zip", req.zip, 50), PdaSql.Str("@sup_tel", req.sup_tel, 50), PdaSql.Str("@sup_fax", req.sup_fax, 50),
                PdaSql.Str("@order_man", req.order_man), PdaSql.Str("@pifa_priceclass", req.pifa_priceclass, 50)
            };
            // req must not be null, because its properties are read above. The insert's outcome is
            // returned as DBHelper reports it.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql, pars);
        }
    }
}
