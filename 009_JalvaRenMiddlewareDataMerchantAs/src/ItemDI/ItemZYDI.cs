/*
 * Provides item data access for this AbsItemDI implementation. Each method builds DbPars from
 * request fields and hands them to the helper from GetDBHelper. InsertMaTSalessDetail runs a
 * parameterised INSERT into ma_t_saless_detail. The three read methods call stored procedures: two
 * return a DataSet, and one maps a single row to MaPrGetPosItemDetailResp. Both POS item lookups
 * add an extra @sellway parameter only when the configured product code is in a fixed list, so the
 * parameter set depends on configuration. The class holds no fields, and each operation calls
 * GetDBHelper itself.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace JalvaRen.Middleware.Data.MerchantAssistant.ItemDI
{
    public class ItemZYDI : AbsItemDI
    {
        /// <summary>
        /// Returns the helper from AbsHelper.CreateDefaultDBHelper. Every data method calls this at
        /// the point of use, so overriding it changes the helper that all of them use.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        /// <summary>
        /// Writes one sales detail row. The column list and the VALUES list match by position, so a
        /// new column needs an entry in both lists plus a DbPars with the same name.
        /// </summary>
        public override ReturnModel<string> InsertMaTSalessDetail(MaTSalessDetailReq1 req)
        {
            var sb = new StringBuilder();
            sb.Append(@"INSERT INTO [ma_t_saless_detail]([sheet_no],
                                    [item_no],[item_subno],[source_price],[sale_price],
                                    [sale_qty],[sale_amt],[deduct_rate],spec_flag,spec_flowid,res_item
                                     ,item_clsno,cler_no)");
            sb.Append(" values (");
            sb.Append(@"@sheet_no,@item_no,@item_subno,
                      @source_price, @sale_price, @sale_qty,@sale_amt,
                      @deduct_rate,@spec_flag,@spec_flowid,@res_item,@item_clsno,@cler_no)");

            // Blank or whitespace text fields are stored as empty strings, except spec_flowid,
            // which falls back to "0". cler_no is passed unchanged, so a null ClerNo reaches the
            // helper as null. The five decimal fields are passed without checks.
            DbPars[] pars = new DbPars[]
            {
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@sheet_no", Value =(string.IsNullOrWhiteSpace(req.SheetNo)?"":req.SheetNo) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@item_no", Value = (string.IsNullOrWhiteSpace(req.ItemId)?"":req.ItemId) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@item_subno", Value = (string.IsNullOrWhiteSpace(req.ItemSubno)?"":req.ItemSubno) },

                new DbPars(){ SqlDbType = SqlDbType.Decimal, ParameterName = "@source_price", Value =(req.OriginalPrice)},
                new DbPars(){ SqlDbType = SqlDbType.Decimal, ParameterName = "@sale_price", Value =(req.SalePrice)},
                new DbPars(){ SqlDbType = SqlDbType.Decimal, ParameterName = "@sale_qty", Value =(req.ActuralQty)},
                new DbPars(){ SqlDbType = SqlDbType.Decimal, ParameterName = "@sale_amt", Value =(req.SubAmt)},
                new DbPars(){ SqlDbType = SqlDbType.Decimal, ParameterName = "@deduct_rate", Value =(req.DeductRate)},
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@spec_flag", Value =  (string.IsNullOrWhiteSpace(req.SpecFlag)?"":req.SpecFlag) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@spec_flowid", Value =(string.IsNullOrWhiteSpace(req.SpecFlowId)?"0":req.SpecFlowId) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@res_item", Value = (string.IsNullOrWhiteSpace(req.ResItem)?"":req.ResItem) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@item_clsno", Value = (string.IsNullOrWhiteSpace(req.ItemClsId)?"":req.ItemClsId) },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 255, ParameterName = "@cler_no", Value = req.ClerNo},
            };

            // The statement text and parameters go to ProcessRM with ProcessRMType.SQL, unlike the
            // SqlStore calls below. Its ReturnModel is returned as it is.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);

        }

        /// <summary>
        /// 获取集合
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public override ReturnModel<DataSet> GetPosItemDetailList(MaPrGetPosItemDetailReq req)
        {
            // Unlike the insert, request values are bound as they are, with no blank-to-empty
            // step, each as VarChar of size 500.
            List<DbPars> pars = new List<DbPars>()
            {
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = req.BranchNo },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@item_subno", Value = req.ItemSubno },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@vip_no", Value = req.VipNo },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@itemid", Value = req.ItemId },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@counterno", Value = req.CounterNo },
            };
            // The product code is wrapped in commas before the search so only whole entries match.
            // Code 2 gives ",2," and matches; code 7 gives ",7," and does not, even though 27 is
            // listed. On a match, @sellway is appended, so the procedure receives six parameters
            // instead of five.
            if (",2,27,5,24,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
            {
                pars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, ParameterName = "@sellway", Value = req.sellway });
            }
            // The DataSet from ma_pr_get_pos_item_detail_list is returned without further checks.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_pos_item_detail_list", pars.ToArray());
        }

        /// <summary>
        /// 获取单个品项信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public override ReturnModel<MaPrGetPosItemDetailResp> GetPosItemDetail(MaPrGetPosItemDetailReq req)
        {
            // Same parameters and @sellway rule as GetPosItemDetailList, but the VarChar
            // parameters are declared without a Size.
            List<DbPars> pars = new List<DbPars>()
            {
                new DbPars(){ SqlDbType = SqlDbType.VarChar, ParameterName = "@branch_no", Value = req.BranchNo },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, ParameterName = "@item_subno", Value = req.ItemSubno },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, ParameterName = "@vip_no", Value = req.VipNo },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, ParameterName = "@itemid", Value = req.ItemId },
                new DbPars(){ SqlDbType = SqlDbType.VarChar, ParameterName = "@counterno", Value = req.CounterNo },
            };
            if (",2,27,5,24,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ","))
            {
                pars.Add(new DbPars() { SqlDbType = SqlDbType.VarChar, ParameterName = "@sellway", Value = req.sellway });
            }
            // GetRM maps the result of ma_pr_get_pos_item_detail to MaPrGetPosItemDetailResp.
            ReturnModel<MaPrGetPosItemDetailResp> rm = GetDBHelper().GetRM<MaPrGetPosItemDetailResp>("ma_pr_get_pos_item_detail", pars.ToArray());
            // A Ret other than "1" in the mapped row is treated as a logic failure reported by the
            // procedure. The model is marked SQLServerStoreLogicError, keeps the row as its data,
            // takes Msg as its message and gets an empty string through CommonResult5. A null
            // model or null Data skips this step and is returned unchanged.
            if (rm != null && rm.Data != null && (rm.Data.Ret != "1"))
            {
                rm.CommonResult1(REST.Util.Enum.ReturnEnum.SQLServerStoreLogicError).CommonResult2(rm.Data ?? new MaPrGetPosItemDetailResp())
               .CommonResult3(rm.Data.Msg?.ToString()).CommonResult5("");
            }

            return rm;
        }

        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <param name="itemClsNo">type=1必填。分类编码</param>
        /// <param name="seacharData">type！=2偷，必填。查询条件（分类名称/零售编码/商品名称）</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">当前页的大小</param>
        /// <returns></returns>
        public override ReturnModel<DataSet> GetItemList2(string itemClsNo, string seacharData, int pageIndex, int pageSize,string branchNo,string operid)
        {
            // All six arguments go to ma_pr_get_item_lists unchanged, and the procedure applies
            // the pageIndex and pageSize paging itself.
            DbPars[] pars = new DbPars[]
            {
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemClsNo", Value = itemClsNo},
                new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SeacharData",Value =seacharData},
                new DbPars(){ SqlDbType = SqlDbType.Int, Size = 500, ParameterName = "@PageIndex",Value =pageIndex},
                new DbPars(){ SqlDbType = SqlDbType.Int, Size = 500, ParameterName = "@PageSize",Value =pageSize},
                 new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branchno",Value =branchNo},
                  new DbPars(){ SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@operid",Value =operid}
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_lists", pars);
        }
    }
}
