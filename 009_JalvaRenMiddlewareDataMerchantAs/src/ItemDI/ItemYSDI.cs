/*
 * Reads and writes item data with one parameterised INSERT of a sales detail line and four stored
 * procedure calls, which return a DataSet, a typed result or a typed list. Each method builds a
 * DbPars array or list from its inputs, gets the default helper from GetDBHelper and makes a
 * single database call, keeping no state between calls. The two POS item methods send the same
 * eight parameters and add @sellway only when the configured product code is in a fixed list. Only
 * GetPosItemDetail inspects the procedure's Ret value and turns anything other than "1" into an
 * error result.
 */
using System.Collections.Generic;
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using System.Text;
using System;

namespace JalvaRen.Middleware.Data.MerchantAssistant.ItemDI
{
    public class ItemYSDI : AbsItemDI
    {
        /// <summary>
        /// 获取当前所使用的数据库
        /// </summary>
        /// <returns></returns>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }



        /// <summary>
        /// Inserts one row into ma_t_saless_detail as plain parameterised SQL. The thirteen columns
        /// and the thirteen @ names in VALUES pair up by position, so adding a column means
        /// changing the column list, the VALUES list and the DbPars array together. Parameters are
        /// bound by name, so their order in the array does not matter.
        /// </summary>
        public override ReturnModel<string> InsertMaTSalessDetail(MaTSalessDetailReq1 req)
        {
         
            StringBuilder sql = new StringBuilder();
            // Several columns take request fields with different names: item_no comes from ItemId,
            // source_price from OriginalPrice, sale_qty from ActuralQty, sale_amt from SubAmt and
            // item_clsno from ItemClsId.
            sql.Append(@"INSERT INTO [ma_t_saless_detail]([sheet_no],
                                    [item_no],[item_subno],[source_price],[sale_price],
                                    [sale_qty],[sale_amt],[deduct_rate],spec_flag,spec_flowid,res_item
                                     ,item_clsno,cler_no)");
            sql.Append(@" values (");
            sql.Append(@"@sheet_no,@item_no,@item_subno,
                      @source_price, @sale_price, @sale_qty,@sale_amt,
                      @deduct_rate,@spec_flag,@spec_flowid,@res_item,@item_clsno,@cler_no)");

            // Null, empty or whitespace-only strings become "" so the row stores an empty string
            // instead of NULL. The exception is spec_flowid, which falls back to "0": a SpecFlowId
            // of "  " is stored as "0". ClerNo and the five decimal values are passed as they
            // come.
            DbPars[] para = new DbPars[] {
                                    new DbPars{SqlDbType = SqlDbType.VarChar,Size=255,ParameterName="@sheet_no", Value=string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo},
                                    new DbPars{SqlDbType = SqlDbType.VarChar ,Size=255, ParameterName="@item_no", Value=string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId},
                                    new DbPars{SqlDbType =SqlDbType.VarChar ,Size=255, ParameterName="@item_subno", Value=string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno},
                                    new DbPars{SqlDbType = SqlDbType.Decimal,ParameterName="@source_price", Value=req.OriginalPrice},
                                    new DbPars{SqlDbType =SqlDbType.Decimal,ParameterName="@sale_price", Value=req.SalePrice},
                                    new DbPars{SqlDbType = SqlDbType.Decimal,  ParameterName="@sale_qty", Value=req.ActuralQty},
                                    new DbPars{SqlDbType = SqlDbType.Decimal,ParameterName="@sale_amt", Value=req.SubAmt},
                                    new DbPars{SqlDbType = SqlDbType.Decimal,ParameterName="@deduct_rate", Value=req.DeductRate},
                                    new DbPars{SqlDbType = SqlDbType.VarChar,Size=255, ParameterName="@spec_flag", Value=string.IsNullOrWhiteSpace(req.SpecFlag)?"":req.SpecFlag},
                                    new DbPars{SqlDbType =SqlDbType.VarChar ,Size=255, ParameterName="@spec_flowid", Value=string.IsNullOrWhiteSpace(req.SpecFlowId)?"0":req.SpecFlowId},
                                    new DbPars{SqlDbType =SqlDbType.VarChar,Size=255, ParameterName="@res_item", Value=string.IsNullOrWhiteSpace(req.ResItem)?"":req.ResItem},
                                    new DbPars{SqlDbType =SqlDbType.VarChar,Size=255, ParameterName="@item_clsno", Value=string.IsNullOrWhiteSpace(req.ItemClsId)?"":req.ItemClsId},
                                    new DbPars{SqlDbType =SqlDbType.VarChar,Size=255, ParameterName="@cler_no", Value=req.ClerNo}
                                };

            // The SQL mode sends the statement text itself rather than a procedure name. The
            // helper's string result is returned to the caller unchanged.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sql.ToString(),
                                            para
                                              );

        }


        /// <summary>
        /// 品牌POS下载商品列表接口（分页）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public override ReturnModel<DataSet> GetPosItemDetailList(MaPrGetPosItemDetailReq req)
        {
            // Every parameter is VarChar. The first five carry an explicit size of 500, and the
            // last three are left to the helper's default size.
            var pars = new List<DbPars>()
            {
                new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    Size=500,
                    ParameterName="@branch_no",
                    Value=req.BranchNo//门店编号
                }, new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    Size=500,
                    ParameterName="@item_subno",
                    Value=req.ItemSubno//商品多条码：200:近效商品
                },new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    Size=500,
                    ParameterName="@vip_no",
                    Value=req.VipNo
                },new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    Size=500,
                    ParameterName="@itemid",
                    Value=req.ItemId
                },new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    Size=500,
                    ParameterName="@counterno",
                    Value=req.CounterNo
                },
                new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@viptype",
                    Value=req.VipType
                }, new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@preferentialType",
                    Value=req.PreferentialType
                },
                new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@discount",
                    Value=req.Discount
                }

            };

            //--DP2定位了2,27,5,24
            if (",2,27,5,24,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
            {
                // @sellway is added only when the configured product code, wrapped in commas, is
                // found in ",2,27,5,24,". The surrounding commas prevent partial matches: code 7
                // is searched as ",7," and rejected even though "27" contains a 7. A null code
                // becomes ",," and is also rejected. In those cases the procedure receives only
                // eight parameters.
                pars.Add(new DbPars()
                {
                    SqlDbType = SqlDbType.VarChar,
                    ParameterName = "@sellway",
                    Value = req.sellway
                });
            }

            // The list becomes an array only after the optional parameter has been decided.
            // Whatever result sets ma_pr_get_pos_item_detail_list returns come back together in
            // one DataSet.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore,
                "ma_pr_get_pos_item_detail_list", pars.ToArray());
        }

        /// <summary>
        /// 品牌POS下载商品列表接口明细（单个查询）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public override ReturnModel<MaPrGetPosItemDetailResp> GetPosItemDetail(MaPrGetPosItemDetailReq req)
        {
            // These are the same eight parameters as in GetPosItemDetailList, but without explicit
            // sizes, and they are sent to a different procedure, ma_pr_get_pos_item_detail.
            var pars = new List<DbPars>()
            {
                new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@branch_no",
                    Value=req.BranchNo//门店编号
                }, new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@item_subno",
                    Value=req.ItemSubno//商品多条码：200:近效商品
                },new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@vip_no",
                    Value=req.VipNo
                },new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@itemid",
                    Value=req.ItemId
                },new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@counterno",
                    Value=req.CounterNo
                },
                new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@viptype",
                    Value=req.VipType
                }, new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@preferentialType",
                    Value=req.PreferentialType
                },
                new DbPars()
                {
                    SqlDbType=SqlDbType.VarChar,
                    ParameterName="@discount",
                    Value=req.Discount
                }

            };
            //--DP2定位了2,27,5,24
            if (",2,27,5,24,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
            {
                // This repeats the product code check in GetPosItemDetailList, so the two code
                // lists must be kept identical when either one changes.
                pars.Add(new DbPars()
                {
                    SqlDbType = SqlDbType.VarChar,
                    ParameterName = "@sellway",
                    Value = req.sellway
                });
            }


            // GetRM is called with only the procedure name and the parameters, with no
            // ProcessRMType, and returns the result typed as MaPrGetPosItemDetailResp.
            var rm = GetDBHelper().GetRM<MaPrGetPosItemDetailResp>("ma_pr_get_pos_item_detail", pars.ToArray());
            // A Ret other than "1" is treated as a failure reported by the procedure. The result
            // is marked SQLServerStoreLogicError, keeps the returned Data and passes on the Msg
            // text. If rm or rm.Data is null, this step is skipped.
            if (rm != null && rm.Data != null && rm.Data.Ret != "1")
            {
                rm.CommonResult1(ReturnEnum.SQLServerStoreLogicError)
                    .CommonResult2(rm.Data ?? new MaPrGetPosItemDetailResp())
                    .CommonResult3(rm.Data.Msg?.ToString())
                    .CommonResult5("");
            }
            // Both successful and failed results are returned, so callers must check the result
            // status rather than expect an exception.
            return rm;
        }

        /// <summary>
        /// ⑤-1数智门商和HIS系统接口 商品列表查询接口
        /// </summary>
        /// <param name="itemClsNo">年轻集合码</param>
        /// <param name="seacharData">商品子编号OR助记码OR商品名称</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="branchNo"></param>
        /// <param name="operid"></param>
        /// <returns></returns>
        public override ReturnModel<DataSet> GetItemList2(string itemClsNo, string seacharData, int pageIndex, int pageSize, string branchNo, string operid)
        {

            // PageIndex and PageSize are sent as Int and the rest as VarChar. No range check
            // happens here, so a zero or negative page number reaches ma_pr_get_item_lists as
            // given.
            var para = new DbPars[]  {new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@ItemClsNo",Value=itemClsNo},

                                   new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@SeacharData",Value=seacharData},

                                   new DbPars(){SqlDbType=SqlDbType.Int,Size=500,ParameterName="@PageIndex",Value=pageIndex},

                                   new DbPars(){SqlDbType=SqlDbType.Int,Size=500,ParameterName="@PageSize",Value=pageSize},
                                     new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@branchno",Value=branchNo},
                                     new DbPars(){SqlDbType=SqlDbType.VarChar,Size=500,ParameterName="@operid",Value=operid}
                                  };

            // The search text is passed once as a single value, and the procedure's result sets
            // come back as one DataSet.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_lists", para);

        }

        /// <summary>
        /// 扫码特惠商品明细(查看优惠信息页面)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public override ReturnModel<List<MaPrGetItemDetailPreResp>> GetItemDetailPre(MaPrGetItemDetailPreReq req)
        {
            // Null-conditional access turns a null req, a null Master or a blank field into ""
            // instead of throwing. For example, a request whose Master is null sends @sheet_no as
            // "". Only the sheet number comes from Master; the other three values come from req
            // itself.
            var pars = new DbPars[]  {
                                     new DbPars{SqlDbType = SqlDbType.VarChar ,Size=500, ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(req?.Master?.SheetNo)?"":req?.Master?.SheetNo },
                                     new DbPars{SqlDbType =SqlDbType.VarChar,Size=500, ParameterName="@viptype",Value=string.IsNullOrWhiteSpace(req?.VipType)?"":req?.VipType},
                                     new DbPars{SqlDbType = SqlDbType.VarChar ,Size=500, ParameterName="@preferentialType", Value=string.IsNullOrWhiteSpace(req?.PreferentialType)?"":req?.PreferentialType},
                                     new DbPars{SqlDbType = SqlDbType.VarChar ,Size=500, ParameterName="@discount", Value=string.IsNullOrWhiteSpace(req?.Discount)?"":req?.Discount}
                                };


            // GetRMList returns the procedure's results as a list of MaPrGetItemDetailPreResp.
            // Unlike GetPosItemDetail, no Ret check is applied here.
            return GetDBHelper().GetRMList<MaPrGetItemDetailPreResp>(ProcessRMType.SqlStore, "ma_pr_get_item_detail_pre", pars);

        }
    }
}
