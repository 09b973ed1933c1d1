/*
 * Reads item packing units. Three list methods call stored procedures and return ReturnModel
 * lists, while GetUnitFactor and GetUnitFactorList run inline SQL against bi_t_item_unit to fetch
 * unit_factor for one or many item_subno codes. GetListByPage and GetForDwtListByPage send the
 * same row-version parameter and differ only in the procedure they call. GetAllList follows the
 * paging pattern with output totals used in BitItemPrice.GetAllList, but without a branch
 * parameter.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace JalvaRen.Middleware.Data.PDA
{
  public   class BitItemUnit
    {

        /// <summary>
        /// A blank row_version is sent as "-1"; despite the method name, no page parameters are
        /// passed.
        /// </summary>
        public ReturnModel<List<JalvaRen.Middleware.Model.PDA.BitItemUnit>> GetListByPage(string row_version)
        {
            DbPars[] pars ={
                                   new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@row_version",
                                       Value=string.IsNullOrWhiteSpace(row_version)?"-1":row_version                                                                              
                                   }
                               };

            return
                DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.BitItemUnit>(
                    ProcessRMType.SqlStore, @"pda_pr_get_item_unit", pars,
                    DbModelType.SqlServer, "");
     
     
        }


        public ReturnModel<List<JalvaRen.Middleware.Model.PDA.BitItemUnit>> GetForDwtListByPage(string row_version)
        {
            DbPars[] pars ={
                                   new DbPars
                                   {
                                       // Same parameter as GetListByPage, but the rows come from
                                       // dwt_pr_get_item_unit.
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@row_version",
                                       Value=string.IsNullOrWhiteSpace(row_version)?"-1":row_version                                                                              
                                   }
                               };

            return
                DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.BitItemUnit>(
                    ProcessRMType.SqlStore, @"dwt_pr_get_item_unit", pars,
                    DbModelType.SqlServer, "");


        }
 public ReturnModel<List<JalvaRen.Middleware.Model.PDA.BitItemUnit2>> GetAllList(BitItemUnitRequest2 req, ref object[] obj)
        {
           

            DbPars[] pars ={
                                   new DbPars
                                   {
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


            return
                DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.BitItemUnit2>(
                     @"pda_pr_get_item_unit_app", pars, ref obj,
                    DbModelType.SqlServer);
        }
  /// <summary>
  /// 根据商品自编码获得包装系数
  /// </summary>
  /// <param name="item_subno"></param>
  /// <returns></returns>
  public string GetUnitFactor( string item_subno)
  {
      DbPars[] pars ={
                                            new DbPars
                              {
                                SqlDbType=SqlDbType.VarChar,
                                Size=255,
                                ParameterName="@item_subno",
                                Value=string.IsNullOrWhiteSpace(item_subno)?"":item_subno
                              }
                    };

      // Selects the unit_factor of the bi_t_item_unit row whose item_subno equals the code, where
      // a blank code was sent as the empty string; the value comes back as a string.
      string sqlStr = @"SELECT   unit_factor   FROM bi_t_item_unit WHERE item_subno = @item_subno  ";

      return DBHelper.Instance.GetModelStr
              (ProcessRMType.SQL, sqlStr, pars, DbModelType.SqlServer);
  }

  /// <summary>
  /// 根据商品自编码获得包装系数( 一批多机 ) 批发端
  /// </summary>
  /// <param name="itemSubnoList"></param>
  /// <returns></returns>
  public List<JalvaRen.Middleware.Model.PDA.BitItemUnit4> GetUnitFactorList(List<string> itemSubnoList)
  {
      // A null or empty list returns an empty list without querying, since an IN clause with no
      // items would not be valid SQL.
      if (itemSubnoList == null || itemSubnoList.Count == 0)
      {
          return new List<JalvaRen.Middleware.Model.PDA.BitItemUnit4>();
      }
      // Filled below with the generated parameter names for the IN list.
      var itemStr = "";
       List<string> strList=new List<string>();
       List<DbPars> parList = new List<DbPars>();
       if (itemSubnoList != null && itemSubnoList.Count > 0)
       {
           foreach (var item in itemSubnoList)
           {
               // parList.Count is read before the Add, so names are numbered from zero. For
               // ["A","B","C"], the names are @item_subno0, @item_subno1 and @item_subno2, and
               // itemStr becomes "@item_subno0,@item_subno1,@item_subno2".
               string parName = "@item_subno" + parList.Count;
               strList.Add(parName);
               // Each code travels as its own VarChar(255) parameter, and a null entry becomes the
               // empty string. Duplicate codes get separate parameters but match the same rows.
               parList.Add(new DbPars
               {
                   SqlDbType = SqlDbType.VarChar,
                   Size = 255,
                   ParameterName = parName,
                   Value = item ?? ""
               });
           }
           itemStr = string.Join(",", strList);
       }

       DbPars[] pars = parList.ToArray();

       // Only the generated parameter names are joined into the SQL text; the codes themselves
       // reach the server as parameter values. Each matching row yields an item_subno and
       // unit_factor pair, and a code with no unit row produces no entry, so the result can be
       // shorter than the input.
       string sqlStr = @"SELECT    item_subno,unit_factor     FROM bi_t_item_unit WHERE item_subno in ( " + itemStr + ")  ";

       return DBHelper.Instance.GetList<JalvaRen.Middleware.Model.PDA.BitItemUnit4>
               (ProcessRMType.SQL, sqlStr, pars, DbModelType.SqlServer);
  }

    }
}
