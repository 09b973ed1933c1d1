/*
 * Lists and builds print-code sheets, fetches item label data and label columns, stores items to
 * print, and pages purchase shopping-cart items. All of this goes through stored procedures or
 * direct row inserts. GetDBHelper and InsertRow come from the base class DeleteBaseDI, and the two
 * subclasses override GetDBHelper to pick the database the same way the operator classes do. A
 * print-code sheet is built in steps: InsertPrintCodeMaster and InsertPrintCodeDetail write
 * intermediate rows keyed by SheetNo, then InsertPrintCode, which takes only the sheet number,
 * generates the sheet from them. Create re-reads the product code on each call.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Data.MerchantAssistant.PrintDI
{
    /// <summary>
    /// Print codes and item label printing data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsPrintDI : DeleteBaseDI
    {
        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsPrintDI Create(string CustId)
        {
            AbsPrintDI di = null;
            // Only the exact code "15" gives PrintXWZXDI bound to CustId; every other value gives
            // PrintDefaultDI.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new PrintXWZXDI(CustId);
            }
            else
            {
                di = new PrintDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 打印码单列表
        /// </summary>
        public virtual ReturnModel<List<MaPrGetPrintCodeListResp>> GetPrintCodeList(string beginDate, string endDate, string operId)
        {
            // The dates are passed as strings without parsing, so their format is whatever the
            // procedure accepts.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@begin_date", Value = beginDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@end_date", Value = endDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
            };
            return GetDBHelper().GetRMList<MaPrGetPrintCodeListResp>(ProcessRMType.SqlStore, "ma_pr_get_print_code_list", pars);
        }

        /// <summary>
        /// 打印码单明细
        /// </summary>
        public virtual ReturnModel<List<MaPrGetPrintCodeInfoResp>> GetPrintCodeInfo(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // sheetNo is the same key used for the master and detail rows written by the insert
            // methods below.
            return GetDBHelper().GetRMList<MaPrGetPrintCodeInfoResp>(ProcessRMType.SqlStore, "ma_pr_get_print_code_info", pars);
        }

        /// <summary>
        /// 插入打印码单主表（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertPrintCodeMaster(MaTPrintCodeMasterReq req)
        {
            // InsertRow receives the target table and the property names to write; a property left
            // out of this list is not written.
            return InsertRow("ma_t_print_code_master", req, "SheetNo", "BranchId", "OperDate", "OperId", "Memo");
        }

        /// <summary>
        /// 插入打印码单明细（移动端中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertPrintCodeDetail(MaTPrintCodeDetailReq req)
        {
            // Detail rows are linked to their master by SheetNo, which the caller must set to the
            // same value as on the master row.
            return InsertRow("ma_t_print_code_detail", req, "FlowId", "SheetNo", "ItemId", "ItemSubno", "ActuralQty", "SalePrice");
        }

        /// <summary>
        /// 由中间表生成打印码单
        /// </summary>
        public virtual ReturnModel<MaPrInsertPrintCodeResp> InsertPrintCode(string sheetNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = sheetNo },
            };
            // This is the only call here that uses GetRM without a ProcessRMType, and it returns a
            // single MaPrInsertPrintCodeResp rather than a list.
            return GetDBHelper().GetRM<MaPrInsertPrintCodeResp>("ma_pr_insert_print_code", pars);
        }

        /// <summary>
        /// 商品标签打印数据
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemPrintData(MaPrItemPrintReq req)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@FlowId", Value = req.FlowId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemJsonStr", Value = req.ItemJsonStr },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_print_data", pars);
        }

        /// <summary>
        /// 标签打印的列
        /// </summary>
        public virtual ReturnModel<List<MaPrItemPrintResp>> GetItemPrintColumn(ItemPrintColumnReq req)
        {
            // The procedure takes no parameters, so an empty array is passed and the result does
            // not depend on req.
            DbPars[] pars = {
            };
            return GetDBHelper().GetRMList<MaPrItemPrintResp>(ProcessRMType.SqlStore, "ma_pr_get_item_print_column", pars);
        }

        /// <summary>
        /// 要货/采购购物车商品（分页）
        /// </summary>
        public virtual ReturnModel<DataSet> GetShoppingCartList(ShoppingCartReq req)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@PageIndex", Value = req.PageIndex },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@PageSize", Value = req.PageSize },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupNo", Value = req.SupNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BillType", Value = req.BillType },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Itemcls", Value = req.Itemcls },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SeacharData", Value = req.SeacharData },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@DCBranchId", Value = req.DCBranchId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ShowZeroStockItem", Value = req.ShowZeroStockItem },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemOrderType", Value = req.ItemOrderType },
            };
            // Which page is returned, and how rows are ordered, is decided inside the procedure
            // from PageIndex, PageSize and ItemOrderType.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_shopping_cart_list", pars);
        }

        /// <summary>
        /// Stores the items to print under the request's FlowId, BranchNo and SheetNo. The items
        /// go to the procedure as JSON (ItemJsonStr, or Items serialised when it is empty).
        /// </summary>
        public ReturnModel<string> InsertPrintData(MaPrItemPrintReq req)
        {
            // A blank ItemJsonStr falls back to the serialised Items list. For example,
            // ItemJsonStr "  " with two items produces a two-element JSON array, and null Items
            // serialise to the text "null".
            string json = string.IsNullOrWhiteSpace(req.ItemJsonStr) ? JsonConvert.SerializeObject(req.Items) : req.ItemJsonStr;
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@FlowId", Value = req.FlowId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.NVarChar, Size = -1, ParameterName = "@ItemJsonStr", Value = json },
            };
            // ProcessRM returns a ReturnModel<string> rather than rows, since this procedure only
            // writes.
            return GetDBHelper().ProcessRM(ProcessRMType.SqlStore, "ma_pr_insert_item_print_data", pars);
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class PrintDefaultDI : AbsPrintDI
    {
        public override AbsHelper GetDBHelper()
        {
            // Returns a new default helper on each call; none is cached on the instance.
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class PrintXWZXDI : AbsPrintDI
    {
        /// <summary>
        /// Read by GetDBHelper on every call, so changing it redirects later queries on the same
        /// instance.
        /// </summary>
        public string CustId { get; set; }
        public PrintXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is rebuilt from CustId each time GetDBHelper runs.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
