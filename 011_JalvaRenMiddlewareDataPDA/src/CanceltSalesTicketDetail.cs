/*
 * Writes one line of a cancelled sales ticket into cancel_t_sales_ticket_detail with a single
 * parameterised INSERT built from a CanceltSalesTicketDetailRequest. The class derives from
 * SuperDAl, but Insert uses only DBHelper.Instance: it passes the SQL text and thirteen parameters
 * to ProcessRM and hands back the ReturnModel<string> it gets.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Data;
using System.Linq;
using System.Text;
#pragma warning disable
namespace JalvaRen.Middleware.Data.PDA
{
  public   class CanceltSalesTicketDetail:SuperDAl
    {

      /// <summary>
      /// 创建新的旧小票数据
      /// </summary>
      /// <param name="req"></param>
      /// <returns></returns>
      public ReturnModel<string> Insert(JalvaRen.Middleware.Model.PDA.RequestDTO.CanceltSalesTicketDetailRequest req)
      {

          // The statement is built with three Append calls: the column list, the VALUES keyword
          // and the placeholder list. Column and placeholder lists must stay in the same order
          // because SQL pairs them by position, while the parameter array below is matched by
          // name, so its order does not matter.
          StringBuilder strSql = new StringBuilder();
          // There are thirteen columns, from flow_id to qty. Adding a column means adding it here,
          // adding its placeholder in the same position below and adding a matching DbPars entry.
          strSql.Append(@"INSERT INTO [cancel_t_sales_ticket_detail]([flow_id],
                                    [sheet_no],[item_no],[item_subno],[unit_no],[unit_factor],
                                    [original_price],[original_qty],[actual_price],
                                    [actual_qty],[sub_amt],[old_flowid],[qty])");
          strSql.Append(" values (");
          // The placeholders follow the column order one for one; @old_flowid is filled from the
          // request's old_flowId property.
          strSql.Append(@"@flow_id,@sheet_no,@item_no,@item_subno,
                      @unit_no, @unit_factor, @original_price,@original_qty,
                      @actual_price, @actual_qty, @sub_amt,@old_flowid,@qty)");

          // No parameter here sets Size, unlike the lookup classes. The text fields sheet_no,
          // item_no, item_subno, unit_no and old_flowId turn null or whitespace into the empty
          // string, while flow_id and all numeric fields are passed exactly as the request holds
          // them. unit_factor, original_price and original_qty are declared VarChar, whereas
          // actual_price, actual_qty, sub_amt and qty are declared Decimal.
          DbPars[] pars ={
                                     new DbPars
                                   {
                                       // flow_id is passed without the blank-to-empty-string step
                                       // that the other text fields get.
                                       SqlDbType=SqlDbType.VarChar,
                                       ParameterName="@flow_id",                                
                                       Value= req.flow_id                                                                            
                                   }  ,  
                                      new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       ParameterName="@sheet_no",                                
                                       Value=string.IsNullOrWhiteSpace(req.sheet_no)?"":req.sheet_no                                                                            
                                   } ,  new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       ParameterName="@item_no",                                
                                       Value=string.IsNullOrWhiteSpace(req.item_no)?"":req.item_no                                                                            
                                   },  new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       ParameterName="@item_subno",                                
                                       Value=string.IsNullOrWhiteSpace(req.item_subno)?"":req.item_subno                                                                            
                                   } ,  new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       ParameterName="@unit_no",                                
                                       Value=string.IsNullOrWhiteSpace(req.unit_no)?"":req.unit_no                                                                            
                                   } ,  new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       ParameterName="@unit_factor",                                
                                       Value=req.unit_factor                                                                            
                                   }     ,  new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       ParameterName="@original_price",                                
                                       Value= req.original_price                                                                            
                                   } ,  new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       ParameterName="@original_qty",                                
                                       Value=req.original_qty                                                                            
                                   }    ,  new DbPars
                                   {
                                       SqlDbType=SqlDbType.Decimal,
                                       ParameterName="@actual_price",                                
                                       Value=req.actual_price                                                                            
                                   } ,  new DbPars
                                   {
                                       SqlDbType=SqlDbType.Decimal,
                                       ParameterName="@actual_qty",                                
                                       Value= req.actual_qty                                                                            
                                   }    ,  new DbPars
                                   {
                                       SqlDbType=SqlDbType.Decimal,
                                       ParameterName="@sub_amt",                                
                                       Value= req.sub_amt                                                                            
                                   } ,  new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       ParameterName="@old_flowid",                                
                                       Value= string.IsNullOrWhiteSpace(req.old_flowId)?"":req.old_flowId                                                                            
                                   },new DbPars
                                   {
                                       SqlDbType=SqlDbType.Decimal,
                                       ParameterName="@qty",                                
                                       Value= req.qty                                                                             
                                   }                          

                              };

          // The statement runs through ProcessRM as ProcessRMType.SQL with an empty final
          // argument, and its ReturnModel<string> is returned without inspection. This method
          // opens no transaction of its own, so each call inserts at most one row independently.
          return DBHelper.Instance.ProcessRM(
                     ProcessRMType.SQL, strSql.ToString(), pars,
                     DbModelType.SqlServer, "");
      }


    }
}
