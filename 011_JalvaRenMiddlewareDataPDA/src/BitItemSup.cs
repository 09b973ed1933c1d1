/*
 * Reads item-supplier data from SQL Server using two stored procedures and two inline queries.
 * Each method builds its own parameter array and passes it to a shared helper singleton. Blank
 * string inputs are swapped for fixed defaults before binding, so these parameters never carry
 * null or whitespace. The methods share no state and can be called in any order. The paged method
 * also hands a ref array to the helper, alongside its output parameters.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalvaRen.Middleware.Data.PDA
{
    public class BitItemSup
    {
        public ReturnModel<List<Model.PDA.BitItemSup>> GetListByPage(string row_version, string branch_no)
        {
            // A blank row_version is bound as "-1" and a blank branch_no as an empty string.
            DbPars[] sqlPars = new DbPars[] 
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@row_version", 
                    Value = string.IsNullOrWhiteSpace(row_version) ? "-1" : row_version},
                
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@branch_no", 
                    Value = string.IsNullOrWhiteSpace(branch_no) ? "" : branch_no},
            };

            return DBHelper.Instance.GetRMList<Model.PDA.BitItemSup>(ProcessRMType.SqlStore, "pda_pr_get_item_sup",
                sqlPars, DbModelType.SqlServer, "");
        }

        public ReturnModel<List<BitItemSup2>> GetAllList(BitItemSupRequest2 req, ref object[] obj)
        {
            // Paging values are bound as VarChar strings, so a blank page index becomes "1" and a
            // blank page size becomes "10". @TotalPages and @TotalRecords are output parameters
            // with no input value.
            DbPars[] sqlPars = new DbPars[] 
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@CurrPageIndex", 
                    Value = string.IsNullOrWhiteSpace(req.currpageindex) ? "1" : req.currpageindex},
                
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@PageSize", 
                    Value = string.IsNullOrWhiteSpace(req.pagesize) ? "10" : req.pagesize},

                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@branch_no", 
                    Value = string.IsNullOrWhiteSpace(req.branch_no) ? "" : req.branch_no}
                ,
                new DbPars() { SqlDbType = SqlDbType.VarChar,Direction=ParameterDirection.Output, Size = 50, ParameterName = "@TotalPages"},

                new DbPars() { SqlDbType = SqlDbType.VarChar,Direction=ParameterDirection.Output, Size = 50, ParameterName = "@TotalRecords"}
                
            };


            // This helper overload takes obj by ref together with the parameter array, unlike the
            // overload in GetListByPage.
            return DBHelper.Instance.GetRMList<BitItemSup2>("pda_pr_get_item_sup_app", sqlPars, ref obj, DbModelType.SqlServer);
        }

        public string GetCtrlPriceFlag(string branch_id, int item_id) 
        {
            DbPars[] sqlPars = new DbPars[] 
            {
                new DbPars() 
                { 
                    // A blank branch_id is bound as an empty string. item_id is bound as Int and
                    // passed through unchanged.
                    SqlDbType = SqlDbType.VarChar, 
                    Size = 255, ParameterName = "@branch_id", 
                    Value = string.IsNullOrWhiteSpace(branch_id) ? "" : branch_id
                },
                new DbPars() 
                { 
                    SqlDbType = SqlDbType.Int, 
                    Size = 255, 
                    ParameterName = "@item_id", 
                    Value =item_id
                }
                
            };

            // The result joins sale_way to ctrlprice_flag cast to one character, and a null flag
            // becomes '0'. For example, sale_way 'A' with a null flag gives 'A0'. Text after -- is
            // an SQL comment, so ctrlstock_flag is not part of the result. Only rows with
            // def_sup_flag = 1 match.
            string sql = @"select   sale_way  + cast(isnull(ctrlprice_flag ,'0') as varchar(1)) as CtrlPriceFlag--+ cast(isnull(ctrlstock_flag ,'0') as varchar(1)) 
		                            from bi_t_item_sup     
		                            where item_id = @item_id  
	                                and branch_id = @branch_id 
		                            and def_sup_flag = 1 ";

            return DBHelper.Instance.GetModelStr(ProcessRMType.SQL, sql, sqlPars, DbModelType.SqlServer);
        }

        public BitItemSup4 GetSupInfo(int item_id)
        {
            DbPars[] sqlPars = new DbPars[] 
            {
                new DbPars() 
                { 
                    SqlDbType = SqlDbType.Int, 
                    Size = 255, 
                    ParameterName = "@item_id", 
                    Value =item_id
                }
                
            };

            // This query reads sup_id from bi_t_item_i, not from bi_t_item_sup as the other
            // queries do.
            string sql = @"SELECT  sup_id   FROM bi_t_item_i WHERE item_id =@item_id";

            // The sup_id column is mapped onto a BitItemSup4 through a different helper singleton
            // from the one the other methods use.
            return NoLogDBHelper.Instance.GetModelNoLog<BitItemSup4>(ProcessRMType.SQL, sql, sqlPars, DbModelType.SqlServer);
        }
    }
}
