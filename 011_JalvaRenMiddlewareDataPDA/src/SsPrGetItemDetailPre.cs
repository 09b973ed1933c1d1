/*
 * Reads pre-sale item rows for a sheet number and writes sale master and detail rows with
 * parameterized INSERT statements. GetList passes sheet_no to ss_pr_get_item_detail_pre with
 * ProcessRMType.SqlStore, while the two insert methods build SQL text and run it with
 * ProcessRMType.SQL. Every call goes through DBHelper.Instance. Each insert is a separate
 * ProcessRM call, so a caller that writes a master and its details runs them one after another,
 * with nothing here grouping them.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.PDA
{
    public class SsPrGetItemDetailPre : SuperDAl
    {
        /// <summary>
        /// A null or whitespace sheet_no is sent as an empty string, so the lookup runs and returns
        /// whatever matches an empty sheet number.
        /// </summary>
        public ReturnModel<List<Model.PDA.SsPrGetItemDetailPre>> GetList(string sheet_no)
        {
            var pars = new DbPars[] {
                       new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(sheet_no)?"":sheet_no},
            };
            return DBHelper.Instance.GetRMList<Model.PDA.SsPrGetItemDetailPre>(ProcessRMType.SqlStore, "ss_pr_get_item_detail_pre", pars);
        }

        /// <summary>
        /// Takes every value from req, which must not be null, and returns the string result that
        /// ProcessRM gives for the insert.
        /// </summary>
        public ReturnModel<string> InsertPosTSalessMaster(PosTSalessMasterRequest req)
        {
            StringBuilder sb = new StringBuilder();
            // The column order here must match the parameter order in the VALUES clause below; the
            // embedded line breaks and spaces are only whitespace to SQL.
            sb.Append("INSERT INTO [pos_t_saless_master]([sheet_no],\r\n                                    [branch_no],vip_no,[sale_amt],[cashier_no],[oper_date],\r\n                                    [cash_no],[up_flag],[memo]\r\n                                     )");
            sb.Append(" values (");
            sb.Append("@sheet_no,@branch_no,@vip_no,@sale_amt,\r\n                      @cashier_no, @oper_date, @cash_no,@up_flag,\r\n                      @memo)");
            // Text fields are VarChar sized 255 and blanks become empty strings; sale_amt is
            // passed as given. oper_date is sent as null when it is blank or the literal text
            // "null", so "2020-01-01" goes through as text for a DateTime parameter while "null"
            // stores no date.
            var pars = new DbPars[] {
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@sheet_no",Value= string.IsNullOrWhiteSpace(req.sheet_no)?"":req.sheet_no},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@branch_no",Value= string.IsNullOrWhiteSpace(req.branch_no)?"":req.branch_no},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@vip_no" ,Value= string.IsNullOrWhiteSpace(req.vip_no)?"":req.vip_no},
                        new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@sale_amt",Value=req.sale_amt},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@cashier_no" ,Value=string.IsNullOrWhiteSpace(req.cashier_no)?"":req.cashier_no},
                        new DbPars(){ SqlDbType=SqlDbType.DateTime,ParameterName="@oper_date" ,Value=string.IsNullOrWhiteSpace(req.oper_date)||req.oper_date=="null"?null:req.oper_date},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@cash_no" ,Value=string.IsNullOrWhiteSpace(req.cash_no)?"":req.cash_no},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@up_flag" ,Value=string.IsNullOrWhiteSpace(req.up_flag)?"":req.up_flag},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255 ,ParameterName="@memo",Value=string.IsNullOrWhiteSpace(req.memo)?"":req.memo}
            };
            // The statement text and parameters go to ProcessRM together, so no request value is
            // ever concatenated into the SQL.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);
        }

        /// <summary>
        /// Inserts one detail line; like the master insert, it reads every field of req and needs
        /// req to be non-null.
        /// </summary>
        public ReturnModel<string> InsertPosTSalessDetail(PosTSalessDetailRequest req)
        {
            StringBuilder sb = new StringBuilder();
            // Twelve columns, whose order must match the twelve parameters named in the VALUES
            // text below.
            sb.Append("INSERT INTO [pos_t_saless_detail]([sheet_no],\r\n                                    [item_no],[item_subno],[source_price],[sale_price],\r\n                                    [sale_qty],[sale_amt],[deduct_rate],spec_flag,spec_flowid,res_item\r\n                                     ,item_clsno)");
            sb.Append(" values (");
            sb.Append("@sheet_no,@item_no,@item_subno,\r\n                      @source_price, @sale_price, @sale_qty,@sale_amt,\r\n                      @deduct_rate,@spec_flag,@spec_flowid,@res_item,@item_clsno)");
            // Prices, quantity, amount and deduct_rate are decimals passed unchanged. spec_flowid
            // is special-cased: blank or "-4" both become "0", so "-4" stores "0", "12" stores
            // "12" and "  " stores "0". Every other text field turns blank into an empty string.
            var pars = new DbPars[] {
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(req.sheet_no)?"":req.sheet_no},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@item_no" ,Value=string.IsNullOrWhiteSpace(req.item_no)?"":req.item_no},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@item_subno",Value=string.IsNullOrWhiteSpace(req.item_subno)?"":req.item_subno},
                        new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@source_price" ,Value=req.source_price},
                        new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@sale_price" ,Value=req.sale_price},
                        new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@sale_qty" ,Value=req.sale_qty},
                        new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@sale_amt" ,Value=req.sale_amt},
                        new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@deduct_rate",Value=req.deduct_rate},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@spec_flag",Value=string.IsNullOrWhiteSpace(req.spec_flag)?"":req.spec_flag},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@spec_flowid",Value=(string.IsNullOrWhiteSpace(req.spec_flowid)||req.spec_flowid=="-4")?"0":req.spec_flowid},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@res_item",Value=string.IsNullOrWhiteSpace(req.res_item)?"":req.res_item},
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=255,ParameterName="@item_clsno",Value=string.IsNullOrWhiteSpace(req.item_clsno)?"":req.item_clsno},
            };
            // Runs as plain SQL text, as in the master insert.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);
        }
    }
}
