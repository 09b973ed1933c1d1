/*
 * Reads item prices for the PDA side in two ways: list calls that hand stored procedures a row
 * version, a branch or a page request, and lookups that run inline SQL against bi_t_item_i joined
 * to bi_t_item_price and bi_t_item_unit. GetSourcePrice and GetVipPrice share the same joins and
 * the same fallback order. A branch price for the first item_subno wins, then the unit row for
 * that subno, then the branch price for the second subno, then the item master, and only the last
 * two are multiplied by @unit_factor. GetItemSubno maps a code through the barcode table back to
 * the item's own item_subno.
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
#pragma warning disable
namespace JalvaRen.Middleware.Data.PDA
{
  public   class BitItemPrice
    {

        /// <summary>
        /// Sends two VarChar(50) parameters to pda_pr_get_warehouse_item_price; the procedure
        /// decides which rows the row version and branch select.
        /// </summary>
        public ReturnModel<List<JalvaRen.Middleware.Model.PDA.BitItemPrice>> GetList(string row_version,string branch_no)
        {
            DbPars[] pars ={
                                   new DbPars
                                   {
                                       // A blank row_version becomes the literal "-1" rather than
                                       // the empty string, while a blank branch_no becomes the
                                       // empty string, so the procedure receives different values
                                       // for the two kinds of blank.
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@row_version",
                                       Value=string.IsNullOrWhiteSpace(row_version)?"-1":row_version                                                                              
                                   },
                                     new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@branch_no",
                                       Value=string.IsNullOrWhiteSpace(branch_no)?"":branch_no                                                                              
                                   }       
                               };

            return
                DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.BitItemPrice>(
                    ProcessRMType.SqlStore, @"pda_pr_get_warehouse_item_price", pars,
                    DbModelType.SqlServer, "");
        }

 /// <summary>
 /// Paged list call that sends three input parameters and two output parameters to
 /// pda_pr_get_warehouse_item_price_app. The caller's obj array is passed by reference to the
 /// helper overload that takes no ProcessRMType and no trailing string argument.
 /// </summary>
 public ReturnModel<List<JalvaRen.Middleware.Model.PDA.BitItemPrice2>> GetAllList(BitItemPriceRequest2 req, ref object[] obj)
        {
            // @TotalPages and @TotalRecords are declared Output with no Value set, so any value
            // they hold after the call comes from the procedure.
            DbPars[] pars ={
                                   new DbPars
                                   {
                                       // Page index and size travel as strings. Blank values
                                       // default to page "1" and size "10", and a non-blank value
                                       // is passed without any check that it is numeric.
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@CurrPageIndex",
                                       Value=string.IsNullOrWhiteSpace(req.currpageindex)?"1":req.currpageindex                                                                              
                                   },
                                     new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@PageSize",
                                       Value=string.IsNullOrWhiteSpace(req.pagesize)?"10":req.pagesize                                                                 
                                    },
                                        new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@branch_no",
                                       Value=string.IsNullOrWhiteSpace(req.branch_no)?"":req.branch_no                                                                 
                                   },
                                       new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,  
                                       Direction=ParameterDirection.Output,
                                       Size=50,
                                       ParameterName="@TotalPages",
                                                                                                                
                                   },
                                    new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                        Direction=ParameterDirection.Output,
                                       Size=50,
                                       ParameterName="@TotalRecords"                                                                                                                                         
                                   }
                               };



            // req must not be null, because its fields are read above without a check; the
            // helper's result is returned unchanged.
            return
                DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.BitItemPrice2>(
                     @"pda_pr_get_warehouse_item_price_app", pars,ref obj,
                    DbModelType.SqlServer);



        }
  /// <summary>
  /// 获得商品原价
  /// </summary>
  /// <param name="req"></param>
  /// <returns></returns>
  public string GetSourcePrice(BitItemPriceRequest3 req)
    {

         // Builds five parameters. item_id is typed Int and passed as it is, the text fields turn
         // a blank into the empty string, and @unit_factor is declared VarChar even though the
         // query uses it as a multiplier.
         DbPars[] pars ={
                                   new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=255,
                                       ParameterName="@branch_id",
                                       Value=string.IsNullOrWhiteSpace(req.branch_id)?"":req.branch_id                                                                              
                                   },
                                    new DbPars
                                   {
                                       SqlDbType=SqlDbType.Int,
                                       Size=255,
                                       ParameterName="@item_id",
                                       Value=req.item_id                                                                             
                                   },
                                     new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=255,
                                       ParameterName="@item_subno1",
                                       Value=string.IsNullOrWhiteSpace(req.item_subno1)?"":req.item_subno1                                                                              
                                   },
                                    new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=255,
                                       ParameterName="@item_subno2",
                                       Value=string.IsNullOrWhiteSpace(req.item_subno2)?"":req.item_subno2                                                                              
                                   },
                                      new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=255,
                                       ParameterName="@unit_factor",
                                       Value=string.IsNullOrWhiteSpace(req.unit_factor)?"":req.unit_factor                                                                              
                                   }
                   
                               };

         // ISNULL turns a missing join row into 0, and "> 0" sends zero or negative prices to the
         // next branch. The LEFT JOINs keep the item row when nothing matches, so the master table
         // is always available as the fallback. For example, with no b row, d.sale_price 0,
         // c.sale_price 2.5 and @unit_factor "6", the result is 2.5 × 6 = 15. A positive b or d
         // price comes back unscaled, and when no price is positive, in_price times the factor is
         // used.
         string sqlStr=@"	SELECT  CASE when ISNULL( b.sale_price , 0 ) > 0 THEN ISNULL( b.sale_price , 0 )
				WHEN ISNULL( d.sale_price , 0 ) > 0 THEN ISNULL( d.sale_price , 0 ) 
				WHEN ISNULL( c.sale_price , 0 ) > 0 THEN ISNULL( c.sale_price , 0 ) * @unit_factor 
				WHEN ISNULL( a.sale_price , 0 ) > 0 THEN ISNULL( a.sale_price , 0 ) * @unit_factor 
				ELSE ISNULL( a.in_price , 0 ) * @unit_factor END as Price
                FROM bi_t_item_i a
	                LEFT JOIN bi_t_item_price b ON ( a.item_id = b.item_id AND b.branch_id = @branch_id AND b.item_subno = @item_subno1 )
	                LEFT JOIN bi_t_item_unit d ON ( a.item_id = d.item_id AND d.item_subno = @item_subno1 )
	                LEFT JOIN bi_t_item_price c ON ( a.item_id = c.item_id AND c.branch_id = @branch_id AND c.item_subno = @item_subno2 )
	                WHERE a.item_id = @item_id ";

            // When item_id matches no row in bi_t_item_i, the query returns no rows; otherwise the
            // single Price value comes back through GetModelStr as this method's string.
            return DBHelper.Instance.GetModelStr
                   (ProcessRMType.SQL, sqlStr, pars, DbModelType.SqlServer);

    }

  /// <summary>
  /// 得到商品自编码
  /// </summary>
  /// <param name="itemSubno"></param>
  /// <returns></returns>
  public string GetItemSubno(string itemSubno)
{
    // A blank code is sent as the empty string.
    DbPars[] pars ={
                                   new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=255,
                                       ParameterName="@item_subno",
                                       Value=string.IsNullOrWhiteSpace(itemSubno)?"":itemSubno                                                                              
                                   } 
                               };

    // The inner query finds the item_id whose barcode row carries this item_subno, and the outer
    // query returns the item_subno stored on that item in bi_t_item_i, so an alternate code
    // resolves to the item's own code. When no barcode row matches, the inner query yields NULL
    // and the outer comparison selects no rows.
    string sqlStr = @"	-- 一批多码
                            select item_subno from bi_t_item_i where Item_id =( 
                            select item_id from bi_t_item_barcode where item_subno=@item_subno)";

    return DBHelper.Instance.GetModelStr
           (ProcessRMType.SQL, sqlStr, pars, DbModelType.SqlServer);
}

  /// <summary>
  /// 获得商品VIP价格
  /// </summary>
  /// <param name="req"></param>
  /// <returns></returns>
  public BitItemPrice4 GetVipPrice(BitItemPriceRequest4 req)
  {

      // Uses the same branch, item and subno parameters as GetSourcePrice, plus @source_price.
      // Here @unit_factor and @source_price are declared Decimal, and a blank string becomes
      // DBNull.Value instead of "". The (object) cast lets the conditional expression combine
      // DBNull and string.
      DbPars[] pars ={
                                   new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=255,
                                       ParameterName="@branch_id",
                                       Value=string.IsNullOrWhiteSpace(req.branch_id)?"":req.branch_id                                                                              
                                   },
                                    new DbPars
                                   {
                                       SqlDbType=SqlDbType.Int,
                                       Size=255,
                                       ParameterName="@item_id",
                                       Value=req.item_id                                                                             
                                   },
                                     new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=255,
                                       ParameterName="@item_subno1",
                                       Value=string.IsNullOrWhiteSpace(req.item_subno1)?"":req.item_subno1                                                                              
                                   },
                                    new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=255,
                                       ParameterName="@item_subno2",
                                       Value=string.IsNullOrWhiteSpace(req.item_subno2)?"":req.item_subno2                                                                              
                                   },
                                      new DbPars
                                   {
                                       SqlDbType=SqlDbType.Decimal,
                                       Size=255,
                                       ParameterName="@unit_factor",
                                       Value=string.IsNullOrWhiteSpace(req.unit_factor)?(object)DBNull.Value:req.unit_factor                                                                              
                                   },
                                    new DbPars
                                   {
                                       SqlDbType=SqlDbType.Decimal,
                                       Size=255,
                                       ParameterName="@source_price",
                                       Value=string.IsNullOrWhiteSpace(req.sale_price)?(object)DBNull.Value:req.sale_price                                                                              
                                   }
                   
                               };

      // Builds three columns with the same fallback order, each from a different source column:
      // vip_price1 from vip_price, vip_price2 from vip_price1 and vip_price3 from vip_price2. When
      // nothing is positive, the ELSE branch uses @source_price (NULL treated as 0) times the
      // factor. A NULL @unit_factor makes every scaled branch NULL, while positive b or d values
      // still come back unscaled. For example, with no b or d VIP price, c.vip_price 0,
      // a.vip_price 3 and factor 2, vip_price1 is 6.
      string sqlStr = @"	SELECT	   ( CASE when ISNULL( b.vip_price , 0 ) > 0 THEN ISNULL( b.vip_price , 0 )
		        	WHEN ISNULL( d.vip_price , 0 ) > 0 THEN ISNULL( d.vip_price , 0 ) 
		        	WHEN ISNULL( c.vip_price , 0 ) > 0 THEN ISNULL( c.vip_price , 0 ) * @unit_factor 
		        	WHEN ISNULL( a.vip_price , 0 ) > 0 THEN ISNULL( a.vip_price , 0 ) * @unit_factor 
		        	ELSE ISNULL( @source_price , 0 ) * @unit_factor END ) vip_price1,
		 (  CASE when ISNULL( b.vip_price1 , 0 ) > 0 THEN ISNULL( b.vip_price1 , 0 )
		        	WHEN ISNULL( d.vip_price1 , 0 ) > 0 THEN ISNULL( d.vip_price1 , 0 ) 
		        	WHEN ISNULL( c.vip_price1 , 0 ) > 0 THEN ISNULL( c.vip_price1 , 0 ) * @unit_factor 
		        	WHEN ISNULL( a.vip_price1 , 0 ) > 0 THEN ISNULL( a.vip_price1 , 0 ) * @unit_factor 
		        	ELSE ISNULL( @source_price , 0 ) * @unit_factor END) vip_price2,
		  ( CASE when ISNULL( b.vip_price2 , 0 ) > 0 THEN ISNULL( b.vip_price2 , 0 )
		        	WHEN ISNULL( d.vip_price2 , 0 ) > 0 THEN ISNULL( d.vip_price2 , 0 ) 
		        	WHEN ISNULL( c.vip_price2 , 0 ) > 0 THEN ISNULL( c.vip_price2 , 0 ) * @unit_factor 
		        	WHEN ISNULL( a.vip_price2 , 0 ) > 0 THEN ISNULL( a.vip_price2 , 0 ) * @unit_factor 
		        	ELSE ISNULL(@source_price, 0 ) * @unit_factor END) vip_price3
	FROM bi_t_item_i a
	LEFT JOIN bi_t_item_price b ON ( a.item_id = b.item_id AND b.branch_id = @branch_id AND b.item_subno = @item_subno1 )
	LEFT JOIN bi_t_item_unit d ON ( a.item_id = d.item_id AND d.item_subno = @item_subno1 )
	LEFT JOIN bi_t_item_price c ON ( a.item_id = c.item_id AND c.branch_id = @branch_id AND c.item_subno = @item_subno2 )
	WHERE a.item_id = @item_id ";

        // The single result row is mapped into a BitItemPrice4 through GetModel.
        return DBHelper.Instance.GetModel<JalvaRen.Middleware.Model.PDA.BitItemPrice4>
               (ProcessRMType.SQL, sqlStr, pars, DbModelType.SqlServer);
  }

    }
}
