/*
 * Reads and writes item data through stored procedures and a few inline SQL statements, all run on
 * the database helper the concrete subclass supplies; Create picks that subclass from the product
 * code. Most public methods only map arguments onto DbPars and hand them to one procedure,
 * returning its DataSet, typed list or single record. The Init methods build the mobile SQLite
 * file one page per call: each reads a page, writes it into a named SQLite table, and returns the
 * last row's keys for the next call, or an end marker. The gather methods stage item ids in
 * ma_t_gather_item under one guidNo.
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
using System.Linq;
using System.Text;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;

namespace JalvaRen.Middleware.Data.MerchantAssistant.ItemDI
{
    /// <summary>
    /// Base for item data access: item lists and details, units, barcodes, prices, suppliers,
    /// classes, the scan-and-go staging rows, item groups, and the pages that build the mobile
    /// SQLite database. Create picks the subclass by product code, and every method runs on the
    /// database that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsItemDI : DeleteBaseDI
    {
        /// <summary>
        /// Code 15 uses the CustId-specific database, the cloud editions (24, 5) ItemYSDI, the
        /// self-run editions (27, 2, 9) ItemZYDI, and any other code the default database.
        /// </summary>
        public static AbsItemDI Create(string CustId)
        {
            // Every branch below assigns di, default included, so the null start value never
            // reaches the return.
            AbsItemDI di = null;
            // The product code is read from the global settings on each call, so a settings change
            // affects only objects created afterwards. Matching is exact string comparison, so
            // "05" or " 5" does not match "5" and falls to default.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "15":
                    // Only this branch uses CustId; every other branch ignores it, so CustId may
                    // be null or empty for those editions.
                    di = new ItemXWZXDI(CustId);
                    break;
                case "24":
                case "5":
                    di = new ItemYSDI();
                    break;
                case "27":
                case "2":
                case "9":
                    di = new ItemZYDI();
                    break;
                default:
                    // Any unlisted code, including a null one, lands here, because a switch on a
                    // null string takes the default branch.
                    di = new ItemDefaultDI();
                    break;
            }
            // Create builds a new object on every call rather than handing out a shared one.
            return di;
        }

        /// <summary>
        /// 商品资料（分页，按商品编码续取）
        /// </summary>
        public virtual ReturnModel<DataSet> GetYuShangItemList(string itemNo, string rowVersion, int queryCount, string branchNo)
        {
            // itemNo is the paging position: InitItemList passes the ItemId of the previous page's
            // last row back in here. queryCount is both the page size sent to the procedure and
            // the threshold IsLastPage compares against.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = itemNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = queryCount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = branchNo },
            };
            // This call uses the helper's default time-out, not the longer one that QueryPage
            // passes for the SQLite build reads.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_list", pars);
        }

        /// <summary>
        /// 商品资料（另一版本，分页，按商品编码续取）
        /// </summary>
        public virtual ReturnModel<DataSet> GetSeldaRoItemList(string itemNo, string rowVersion, int queryCount, string branchNo)
        {
            // Takes the same four parameters as GetYuShangItemList but runs ma_pr_get_item_list2;
            // no method in this class uses it for the SQLite build.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = itemNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = queryCount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = branchNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_list2", pars);
        }

        /// <summary>
        /// 门店商品价格（分页）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetWarehouseItemPriceListResp>> GetWarehouseItemPriceList(string rowVersion, string branchNo, int queryCount, string itemNo, string itemSubno, string branchNod)
        {
            // branchNo is sent separately from branchNod. InitWarehouseItemPriceList feeds the
            // previous page's last ItemId, Barcode and BranchId back through itemNo, itemSubno and
            // branchNod.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = branchNo },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = queryCount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = itemNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubno", Value = itemSubno },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNod", Value = branchNod },
            };
            // GetRMList maps each row onto MaPrGetWarehouseItemPriceListResp.
            // InitWarehouseItemPriceList runs the same procedure through QueryPage instead, to get
            // a raw DataTable for SQLite.
            return GetDBHelper().GetRMList<MaPrGetWarehouseItemPriceListResp>(ProcessRMType.SqlStore, "ma_pr_get_warehouse_item_price_list", pars);
        }

        /// <summary>
        /// 商品多单位
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemUnitList(string rowVersion, string branchNo)
        {
            // Sends no paging parameters, only row version and branch. InitItemUnitList runs the
            // same procedure with BranchNo fixed to an empty string.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = branchNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_unit_list", pars);
        }

        /// <summary>
        /// 商品多单位（分页）
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemUnitListRe(MaPrGetItemUnitListReq req)
        {
            // Paged variant whose fields all come from req; QueryCount is the only Int parameter,
            // and the rest go as VarChar with whatever value the request holds.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = req.RowVersion },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = req.QueryCount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Barcode", Value = req.Barcode },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_unit_list_re", pars);
        }

        /// <summary>
        /// 单个商品的多单位
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemUnitList2(string itemNo)
        {
            // Keyed by itemNo alone, with no branch or row version, unlike the paged unit queries
            // above.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = itemNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_unit_list2", pars);
        }

        /// <summary>
        /// 单个商品的多条码
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemSubnoList(string itemNo)
        {
            // Like GetItemUnitList2, this sends only the item number and returns the procedure's
            // DataSet as is.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = itemNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_subno_list", pars);
        }

        /// <summary>
        /// 营业员列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetClerList(string branchNo, string showAll)
        {
            // showAll travels as a VarChar string rather than a bool, so callers must pass the
            // text value the procedure compares against.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = branchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ShowAll", Value = showAll },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_cler_list", pars);
        }

        /// <summary>
        /// 修改商品单位
        /// </summary>
        public virtual ReturnModel<DataSet> UpdateItemUnit(UpdateItemUnitReq req)
        {
            // UnitFactor goes as VarChar, while each of the six prices goes as Decimal with no
            // precision or scale set on the parameter. OldUnitNo is sent next to the new UnitNo.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = req.ItemNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemName", Value = req.ItemName },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubno", Value = req.ItemSubno },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitNo", Value = req.UnitNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitFactor", Value = req.UnitFactor },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@InPrice", Value = req.InPrice },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@SalePrice", Value = req.SalePrice },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@VipPrice", Value = req.VipPrice },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@VipPrice2", Value = req.VipPrice2 },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@VipPrice3", Value = req.VipPrice3 },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@PfPrice", Value = req.PfPrice },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OldUnitNo", Value = req.OldUnitNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_update_item_unit", pars);
        }

        /// <summary>
        /// 校验商品条码
        /// </summary>
        public virtual ReturnModel<DataSet> CheckItemSubno(CheckItemSubnoReq req)
        {
            // AddType is passed through untouched, alongside the item number and the barcode to
            // check.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = req.ItemNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubno", Value = req.ItemSubno },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@AddType", Value = req.AddType },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_check_item_subno", pars);
        }

        /// <summary>
        /// 单个商品资料
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemInfo2(string itemNo, string branchNo)
        {
            // Unlike GetItemUnitList2 and GetItemSubnoList, this single-item lookup also sends the
            // branch.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = itemNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = branchNo },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_info2", pars);
        }

        /// <summary>
        /// 商品扩展信息
        /// </summary>
        public virtual ReturnModel<List<MaPrGetItemInfoExtResp>> GetItemInfoExt(string itemNo)
        {
            // Returns a typed list built by GetRMList rather than a DataSet.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = itemNo },
            };
            return GetDBHelper().GetRMList<MaPrGetItemInfoExtResp>(ProcessRMType.SqlStore, "ma_pr_get_item_info_ext", pars);
        }

        /// <summary>
        /// 商品条码（按行版本增量）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetItemBarcodeListResp>> GetItemBarcodeList(string rowVersion)
        {
            // This procedure's parameter is named @row_version in snake_case, not @RowVersion as
            // in the paged queries, and the name sent here has to stay in that form.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = rowVersion },
            };
            return GetDBHelper().GetRMList<MaPrGetItemBarcodeListResp>(ProcessRMType.SqlStore, "ma_pr_get_item_barcode_list", pars);
        }

        /// <summary>
        /// 门店商品售价（按行版本增量）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetItemSmPriceListResp>> GetItemSMPriceList(string branchNo, string rowVersion)
        {
            // InitItemSMPriceList sends the same snake_case names but turns blank inputs into
            // empty strings; this method passes branchNo and rowVersion on unchanged, null
            // included.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = rowVersion },
            };
            return GetDBHelper().GetRMList<MaPrGetItemSmPriceListResp>(ProcessRMType.SqlStore, "ma_pr_get_item_smprice_list", pars);
        }

        /// <summary>
        /// 商品供应商（分页）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetItemSupListResp>> GetItemSupList(MaPrGetItemSupListReq req)
        {
            // Shares ItemSupPars with InitItemSupList, so both send identical parameters; a change
            // in ItemSupPars changes both calls.
            DbPars[] pars = ItemSupPars(req);
            return GetDBHelper().GetRMList<MaPrGetItemSupListResp>(ProcessRMType.SqlStore, "ma_pr_get_item_sup_list", pars);
        }

        /// <summary>
        /// The parameters GetItemSupList and InitItemSupList take from the request, built afresh on each call.
        /// </summary>
        private static DbPars[] ItemSupPars(MaPrGetItemSupListReq req)
        {
            // QueryCount is the only Int here. The same req.QueryCount also decides the last page
            // in InitItemSupList, so the value sent and the value checked always agree.
            // @RowersionPrice is kept as spelled.
            return new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = req.RowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupId", Value = req.SupId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Flag", Value = req.Flag },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Barcode", Value = req.Barcode },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = req.QueryCount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowersionPrice", Value = req.RowersionPrice },
            };
        }

        /// <summary>
        /// 商品供应商（分页，新版）
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemSupListNew(GetItemSupListNewReq req)
        {
            // Sends the ItemSupPars fields except Flag and RowersionPrice, and returns a DataSet
            // instead of a typed list.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = req.RowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupId", Value = req.SupId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Barcode", Value = req.Barcode },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = req.QueryCount },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_sup_list_new", pars);
        }

        /// <summary>
        /// 新增或修改商品分类
        /// </summary>
        public virtual ReturnModel<DataSet> UpdateItemClsInfo(string itemClsParentNo, string itemClsNo, string itemClsName)
        {
            // The parent number, class number and name go straight through; whether this inserts
            // or updates is left to the procedure.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemClsParentNo", Value = itemClsParentNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemClsNo", Value = itemClsNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemClsName", Value = itemClsName },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_update_itemcls_info", pars);
        }

        /// <summary>
        /// 商品状态列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemStatusList(string type)
        {
            // type is the procedure's only input and is passed on as given.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Type", Value = type },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_status_list", pars);
        }

        /// <summary>
        /// 商品品牌列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemBrandList()
        {
            // An empty array: the procedure takes no parameters, but the helper still receives a
            // non-null array.
            DbPars[] pars = {
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_brand_list", pars);
        }

        /// <summary>
        /// 操作员可见的商品分类
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemClsList2(string operId)
        {
            // Sends only the operator id, with no row version, unlike GetItemClsList below.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_itemcls_list2", pars);
        }

        /// <summary>
        /// 商品分类（按行版本增量）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetItemclsListResp>> GetItemClsList(string rowVersion, string operId)
        {
            // InitItemClsList runs the same procedure with OperId fixed to an empty string and a
            // blank row version turned into "".
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
            };
            return GetDBHelper().GetRMList<MaPrGetItemclsListResp>(ProcessRMType.SqlStore, "ma_pr_get_itemcls_list", pars);
        }

        /// <summary>
        /// 商品库存
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemStockInfo(string branchId, string itemId)
        {
            // Both ids go as VarChar.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = branchId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = itemId },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_stock_info", pars);
        }

        /// <summary>
        /// 新增或修改商品资料
        /// </summary>
        public virtual ReturnModel<DataSet> InsertOrUpdateItemInfo(InsertOrUpdateItemInfoReq req)
        {
            // Thirty parameters are mapped one to one from req. Only the seven prices go as
            // Decimal; numeric-looking fields such as ValidDays, OutDays and IntegralScore go as
            // VarChar. This method sends VipPrice1 and VipPrice2, while UpdateItemUnit sends
            // VipPrice2 and VipPrice3.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = req.ItemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubNo", Value = req.ItemSubNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemName", Value = req.ItemName },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitNo", Value = req.UnitNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSize", Value = req.ItemSize },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ProductArea", Value = req.ProductArea },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemClsNo", Value = req.ItemClsNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemBrand", Value = req.ItemBrand },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupId", Value = req.SupId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@FreshFlag", Value = req.FreshFlag },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PyStr", Value = req.PyStr },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Status", Value = req.Status },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@InPrice", Value = req.InPrice },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@SalePrice", Value = req.SalePrice },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@VipPrice", Value = req.VipPrice },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@VipPrice1", Value = req.VipPrice1 },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@VipPrice2", Value = req.VipPrice2 },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@PfPrice", Value = req.PfPrice },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@PsPrice", Value = req.PsPrice },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@AddType", Value = req.AddType },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Memo", Value = req.Memo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubNos", Value = req.ItemSubNos },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ValidDays", Value = req.ValidDays },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PsSpec", Value = req.PsSpec },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OutDays", Value = req.OutDays },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CgSpec", Value = req.CgSpec },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@IntegralFlag", Value = req.IntegralFlag },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@IntegralScore", Value = req.IntegralScore },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemDptNo", Value = req.ItemDptNo },
            };
            // No field is defaulted or checked here; request values, null ones included, are
            // passed on as given.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_insert_or_update_item_info", pars);
        }

        /// <summary>
        /// 商品配送价格等级价（分页）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetItemdeliveryclasspriceListResp>> GetItemdeliveryclasspriceList(string rowVersion, string itemId, string classId, string sysClass, int queryCount, string dClassId)
        {
            // classId and dClassId are separate inputs. InitItemdeliveryClassPriceList fixes
            // DClassId to an empty string and takes its next-page values from the last row's
            // ItemId, PriceClass and SysClass.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = itemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ClassId", Value = classId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SysClass", Value = sysClass },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = queryCount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@DClassId", Value = dClassId },
            };
            return GetDBHelper().GetRMList<MaPrGetItemdeliveryclasspriceListResp>(ProcessRMType.SqlStore, "ma_pr_get_itemdeliveryclassprice_list", pars);
        }

        /// <summary>
        /// 商品门店配送价（分页）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetItemdeliverypriceListResp>> GetItemdeliverypriceList(string rowVersion, string itemId, string branchId, string dBranchId, int queryCount)
        {
            // branchId and dBranchId are separate inputs. InitItemDeliveryPriceList sends its
            // branchNo as @BranchId and leaves @DBranchId empty.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = itemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = branchId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@DBranchId", Value = dBranchId },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = queryCount },
            };
            return GetDBHelper().GetRMList<MaPrGetItemdeliverypriceListResp>(ProcessRMType.SqlStore, "ma_pr_get_itemdeliveryprice_list", pars);
        }

        /// <summary>
        /// 品牌POS下载商品列表
        /// </summary>
        public virtual ReturnModel<DataSet> GetPosItemDetailList(MaPrGetPosItemDetailReq req)
        {
            // Uses the same parameter set as GetPosItemDetail, built by PosItemDetailPars, and
            // returns the list procedure's DataSet.
            DbPars[] pars = PosItemDetailPars(req);
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_pos_item_detail_list", pars);
        }

        /// <summary>
        /// 品牌POS单个商品明细
        /// </summary>
        public virtual ReturnModel<MaPrGetPosItemDetailResp> GetPosItemDetail(MaPrGetPosItemDetailReq req)
        {
            // GetRM is called with the procedure name and no ProcessRMType, and returns a single
            // MaPrGetPosItemDetailResp instead of a list.
            DbPars[] pars = PosItemDetailPars(req);
            return GetDBHelper().GetRM<MaPrGetPosItemDetailResp>("ma_pr_get_pos_item_detail", pars);
        }

        /// <summary>
        /// The parameters the POS item-detail procedures take from the request, built afresh on each call.
        /// </summary>
        private static DbPars[] PosItemDetailPars(MaPrGetPosItemDetailReq req)
        {
            // Every value here goes as VarChar, discount and saleQty included. The parameter names
            // mix snake, lower and camel case, and each must be sent exactly as written.
            return new DbPars[]
            {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@item_subno", Value = req.ItemSubno },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@vip_no", Value = req.VipNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@itemid", Value = req.ItemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@counterno", Value = req.CounterNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@viptype", Value = req.VipType },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@preferentialType", Value = req.PreferentialType },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@discount", Value = req.Discount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sellway", Value = req.sellway },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@saleQty", Value = req.saleQty },
            };
        }

        /// <summary>
        /// 商品列表（分页）
        /// </summary>
        public virtual ReturnModel<DataSet> GetItemList2(string itemClsNo, string seacharData, int pageIndex, int pageSize, string branchNo, string operid)
        {
            // Pages by index and size rather than by a continuation key like the row-version
            // queries; the parameter name @SeacharData is kept as spelled.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemClsNo", Value = itemClsNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SeacharData", Value = seacharData },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@PageIndex", Value = pageIndex },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@PageSize", Value = pageSize },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branchno", Value = branchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@operid", Value = operid },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_item_lists", pars);
        }

        /// <summary>
        /// 插入扫码特惠的销售主表（中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertMaTSalessMaster(MaTSalessMasterReq1 req)
        {
            // Same snake_case columns as the ma_t_saless_detail insert.
            string sql = @"INSERT INTO [ma_t_saless_master] ([sheet_no],[branch_no],[sale_amt],[vip_no],[cashier_no],[oper_date],[cash_no],[up_flag],[memo],[sale_way],[source_sheetno])
                         VALUES (@sheet_no,@branch_no,@sale_amt,@vip_no,@cashier_no,@oper_date,@cash_no,@up_flag,@memo,@sale_way,@source_sheetno)";
            // Only sheet_no is normalised, so a blank or null SheetNo is stored as an empty
            // string. Every other field, nulls included, is passed on unchanged; SubAmt fills
            // sale_amt, and OperDate goes as text.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(req.SheetNo) ? "" : req.SheetNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = req.BranchNo },
                new DbPars() { SqlDbType = SqlDbType.Decimal, ParameterName = "@sale_amt", Value = req.SubAmt },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@vip_no", Value = req.VipNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@cashier_no", Value = req.CashierNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@oper_date", Value = req.OperDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@cash_no", Value = req.CashNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@up_flag", Value = req.UpFlag },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@memo", Value = req.Memo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sale_way", Value = req.SaleWay },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@source_sheetno", Value = req.SourceSheetNo },
            };
            // Runs the inline SQL text through ProcessRMType.SQL rather than a stored procedure.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sql, pars);
        }

        /// <summary>
        /// 由 ma_t_gather_item 中 guidNo 的明细生成商品组
        /// </summary>
        public virtual ReturnModel<DataSet> MaInsertAgrpGather(string guidNo, InsertAgrpGatherReq req)
        {
            // guidNo comes as its own argument rather than from req, and has to be the same key
            // the rows were written under by InsertAgrpGatherDetail.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@GuidNo", Value = guidNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@GatherId", Value = req.GatherId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@GatherNo", Value = req.GatherNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@GatherName", Value = req.GatherName },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = req.BranchId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@EntireFlag", Value = req.EntireFlag },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperIds", Value = req.OperIds },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_insert_agrp_gather", pars);
        }

        /// <summary>
        /// Deletes the rows of tableName whose sheet_no equals sheetNo (the ma_t_saless_* staging
        /// tables use sheet_no).
        /// </summary>
        public ReturnModel<string> Delete(string sheetNo, string tableName)
        {
            // tableName and sheetNo are handed to the helper as given. The method is not virtual,
            // so every subclass deletes the same way, each on its own GetDBHelper database.
            return GetDBHelper().Delete(sheetNo, tableName);
        }

        /// <summary>
        /// 插入扫码特惠的销售明细（中间表）
        /// </summary>
        public virtual ReturnModel<string> InsertMaTSalessDetail(MaTSalessDetailReq1 req)
        {
            // The statement text is fixed; only parameter values vary between calls.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"INSERT INTO [ma_t_saless_detail]([sheet_no],
                                    [item_no],[item_subno],[source_price],[sale_price],
                                    [sale_qty],[sale_amt],[deduct_rate],spec_flag,spec_flowid,res_item
                                     ,item_clsno,cler_no)");
            sb.Append(" values (");
            sb.Append(@"@sheet_no,@item_no,@item_subno,
                      @source_price, @sale_price, @sale_qty,@sale_amt,
                      @deduct_rate,@spec_flag,@spec_flowid,@res_item,@item_clsno,@cler_no)");
            // Text columns use size 255 here, not 500. Blank text becomes an empty string, except
            // spec_flowid, which becomes "0": for example, SpecFlowId "  " is sent as "0" and
            // SpecFlag "  " as "". cler_no is the only text value passed unchanged. ItemId fills
            // item_no, ItemClsId fills item_clsno, OriginalPrice fills source_price and ActuralQty
            // fills sale_qty.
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
            // The sheet_no written here links the detail rows to the ma_t_saless_master row of the
            // same sheet, and Delete removes them by that key.
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);
        }

        /// <summary>
        /// 扫码特惠商品明细(查看优惠信息页面)
        /// </summary>
        public virtual ReturnModel<List<MaPrGetItemDetailPreResp>> GetItemDetailPre(MaPrGetItemDetailPreReq req)
        {
            // The null-conditional chain turns a null req or a null Master into an empty sheet_no
            // instead of throwing. For example, req.Master == null sends "".
            var pars = new DbPars[]  {
                new DbPars{SqlDbType = SqlDbType.VarChar ,Size=500, ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(req?.Master?.SheetNo)?"":req?.Master?.SheetNo },
            };
            return GetDBHelper().GetRMList<MaPrGetItemDetailPreResp>(ProcessRMType.SqlStore, "ma_pr_get_item_detail_pre", pars);
        }

        /// <summary>
        /// Writes one ma_t_gather_item row per detail value under guidNo. A null list writes
        /// nothing.
        /// </summary>
        public void InsertAgrpGatherDetail(string guidNo, List<string> details)
        {
            // Without this guard, the Select below would throw on a null list; here a null list
            // returns quietly.
            if (details == null)
            {
                return;
            }
            // Each built row gets the same guidNo and leaves ItemValue unset. An empty list builds
            // no rows, so the overload runs no inserts.
            InsertAgrpGatherDetail(details.Select(x => new ma_t_gather_item() { GuidNo = guidNo, ItemId = x }).ToList());
        }

        /// <summary>
        /// items must not be null, because the foreach throws on null. Each row is its own INSERT
        /// with no transaction around them, so a failure partway through leaves the rows already
        /// written.
        /// </summary>
        public void InsertAgrpGatherDetail(List<ma_t_gather_item> items)
        {
            string sql = @"INSERT INTO [ma_t_gather_item] ([GuidNo],[ItemId],[ItemValue]) VALUES (@GuidNo,@ItemId,@ItemValue)";
            foreach (var item in items)
            {
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@GuidNo", Value = item.GuidNo },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = item.ItemId },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemValue", Value = item.ItemValue },
                };
                // GetDBHelper is called again for every row, and the ReturnModel of each insert is
                // discarded, so callers get no per-row outcome.
                GetDBHelper().ProcessRM(ProcessRMType.SQL, sql, pars);
            }
        }

        /// <summary>
        /// Removes every staged row under guidNo, the key InsertAgrpGatherDetail writes and
        /// MaInsertAgrpGather reads.
        /// </summary>
        public ReturnModel<string> DeleteAgrpGatherDetailByGuidNo(string guidNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@GuidNo", Value = guidNo },
            };
            return GetDBHelper().ProcessRM(ProcessRMType.SQL, "delete from [ma_t_gather_item] where GuidNo=@GuidNo", pars);
        }

        #region 构造移动端SQLite库
        /// <summary>
        /// Runs one page of a list procedure with the SQL time-out for long reads and returns its
        /// first table.
        /// </summary>
        private DataTable QueryPage(string proc, DbPars[] pars)
        {
            // Passes CommData.SQLTimeOut2 as the time-out. Reading Tables[0] assumes Data is set
            // and holds at least one table; otherwise this throws before anything reaches SQLite.
            var result = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, proc, pars, CommData.SQLTimeOut2);
            return result.Data.Tables[0];
        }

        /// <summary>
        /// A page shorter than queryCount is the last one.
        /// </summary>
        private static bool IsLastPage(DataTable dt, int queryCount)
        {
            // With queryCount 5000: 5000 rows is not the last page, 4999 rows is, and 0 rows is.
            // The zero-row test also keeps LastValue from running on an empty table. With a
            // queryCount of 0 or less, only an empty page counts as last.
            return dt.Rows.Count == 0 || dt.Rows.Count < queryCount;
        }

        private static string LastValue(DataTable dt, string column)
        {
            // Callers reach this only after IsLastPage returns false, so the table has at least
            // one row. A DBNull cell yields "" through ToString, and a missing column throws.
            return dt.Rows[dt.Rows.Count - 1][column]?.ToString();
        }

        /// <summary>
        /// logName only labels the log entry; it is not part of the SQLite table name.
        /// </summary>
        private void InitTable(string sqliteDbPath, DataTable dt, string tableName, string logName)
        {
            try
            {
                // A new SqliteHelper is created for each page, bound to the file path, the page's
                // rows and the target table, and InitDB writes the page.
                SqliteHelper.Create(sqliteDbPath, dt, tableName).InitDB();
            }
            catch (Exception ex)
            {
                // The error is logged with message and stack trace, then rethrown, so the failure
                // still reaches the caller. Only SQLite writes are covered, because the query runs
                // before this try.
                LogWriter.Current.WriteText(AllowLogType.Pda, "   " + logName + "  :", logName + " ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Writes one page of items from itemNo on into table "Item" and returns the last item
        /// number of the page, or "" once the last page is written.
        /// </summary>
        public string InitItemList(string sqliteDbPath, string itemNo, string rowVersion, int queryCount)
        {
            try
            {
                // Goes through GetYuShangItemList, so this page runs with the helper's default
                // time-out rather than QueryPage's, and with an empty branch.
                var result = GetYuShangItemList(itemNo, rowVersion, queryCount, "");
                DataTable dt = result.Data.Tables[0];
                // ItemInfoHelper, not SqliteHelper, writes this table. The page is written before
                // the end check, so the final short page is still stored.
                ItemInfoHelper.Create(sqliteDbPath, dt, "Item").InitDB();
                // With queryCount 3000: a full page of 3000 rows whose last ItemId is "A1" returns
                // "A1", and a following page of 200 rows returns "". If the total is exactly 3000,
                // the second call reads 0 rows, still runs InitDB on the empty table, and returns
                // "".
                return IsLastPage(dt, queryCount) ? "" : LastValue(dt, "ItemId");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitItemList  :", "InitItemList ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }

        public void InitItemUnitList(string sqliteDbPath, string rowVersion)
        {
            // A null or blank rowVersion goes as an empty string. BranchNo is fixed to "", and no
            // paging parameter is sent, so this is a single call rather than a page loop.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = string.IsNullOrWhiteSpace(rowVersion) ? "" : rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = "" },
            };
            try
            {
                // ItemUnitHelper writes this table instead of InitTable's SqliteHelper. QueryPage
                // runs inside this try, so query failures are logged here as well, unlike in the
                // InitTable-based methods.
                ItemUnitHelper.Create(sqliteDbPath, QueryPage("ma_pr_get_item_unit_list", pars), "ItemUnit").InitDB();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitItemUnitList  :", "InitItemUnitList ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }

        public void InitItemClsList(string sqliteDbPath, string rowVersion)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = string.IsNullOrWhiteSpace(rowVersion) ? "" : rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = "" },
            };
            // QueryPage runs before InitTable is entered, outside its try, so a failed query
            // propagates without the InitItemClsList log entry.
            InitTable(sqliteDbPath, QueryPage("ma_pr_get_itemcls_list", pars), "ItemCls", "InitItemClsList");
        }

        public void InitItemBarcodeList(string sqliteDbPath, string rowVersion)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = string.IsNullOrWhiteSpace(rowVersion) ? "" : rowVersion },
            };
            // Single call with no paging; a blank rowVersion becomes "" before it is sent.
            InitTable(sqliteDbPath, QueryPage("ma_pr_get_item_barcode_list", pars), "ItemBarcode", "InitItemBarcodeList");
        }

        public void InitItemSMPriceList(string sqliteDbPath, string branchNo, string rowVersion)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(branchNo) ? "" : branchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = string.IsNullOrWhiteSpace(rowVersion) ? "" : rowVersion },
            };
            // Both inputs are normalised to "" when blank; the whole result goes into
            // "ItemSmprice" in one call.
            InitTable(sqliteDbPath, QueryPage("ma_pr_get_item_smprice_list", pars), "ItemSmprice", "InitItemSMPriceList");
        }

        /// <summary>
        /// Writes one page of branch item prices into "ItemBranchPrice". Returns (ItemId,
        /// BranchId, Barcode) of the last row to continue from, or null after the last page; the
        /// caller passes them back as itemNo, branchNod and itemSubno.
        /// </summary>
        public Tuple<string, string, string> InitWarehouseItemPriceList(string sqliteDbPath, string rowVersion, string branchNo, int queryCount, string itemNo, string itemSubno, string branchNod)
        {
            // The same parameters as GetWarehouseItemPriceList. Here the three key arguments carry
            // the previous page's last row, so the first call starts them from the caller's
            // initial values.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = branchNo },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = queryCount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemNo", Value = itemNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemSubno", Value = itemSubno },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNod", Value = branchNod },
            };
            DataTable dt = QueryPage("ma_pr_get_warehouse_item_price_list", pars);
            // The page is written before the end check, so the last, short page is stored too.
            InitTable(sqliteDbPath, dt, "ItemBranchPrice", "InitWarehouseItemPriceList");
            if (IsLastPage(dt, queryCount))
            {
                return null;
            }
            // For example, a last row with ItemId "X9", BranchId "B2" and Barcode "C7" comes back
            // as ("X9", "B2", "C7"), to be sent next time as itemNo "X9", branchNod "B2" and
            // itemSubno "C7".
            return new Tuple<string, string, string>(LastValue(dt, "ItemId"), LastValue(dt, "BranchId"), LastValue(dt, "Barcode"));
        }

        /// <summary>
        /// Writes one page of delivery class prices into "ItemDeliveryClassPrice". Returns
        /// (ItemId, PriceClass, SysClass) of the last row, or null after the last page.
        /// </summary>
        public Tuple<string, string, string> InitItemdeliveryClassPriceList(string sqliteDbPath, string rowVersion, string itemId, string classId, string sysClass, int queryCount)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = itemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ClassId", Value = classId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SysClass", Value = sysClass },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = queryCount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@DClassId", Value = "" },
            };
            DataTable dt = QueryPage("ma_pr_get_itemdeliveryclassprice_list", pars);
            // Written before IsLastPage is checked, so a short final page is still stored in
            // "ItemDeliveryClassPrice".
            InitTable(sqliteDbPath, dt, "ItemDeliveryClassPrice", "InitItemdeliveryClassPriceList");
            if (IsLastPage(dt, queryCount))
            {
                return null;
            }
            // The class value is read from the PriceClass column, not a column named ClassId.
            return new Tuple<string, string, string>(LastValue(dt, "ItemId"), LastValue(dt, "PriceClass"), LastValue(dt, "SysClass"));
        }

        /// <summary>
        /// Writes one page (10000 rows) of branch delivery prices into "ItemDeliveryPrice".
        /// Returns (ItemId, BranchId) of the last row, or null after the last page.
        /// </summary>
        public Tuple<string, string> InitItemDeliveryPriceList(string sqliteDbPath, string rowVersion, string itemId, string branchNo)
        {
            // The same constant is sent as @QueryCount and used by IsLastPage, so both change
            // together. With 25000 rows in all, the first two calls return keys after pages of
            // 10000, and the third returns null after 5000.
            const int queryCount = 10000;
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = itemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = branchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@DBranchId", Value = "" },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = queryCount },
            };
            // branchNo is sent as @BranchId, and @DBranchId is fixed to "".
            DataTable dt = QueryPage("ma_pr_get_itemdeliveryprice_list", pars);
            InitTable(sqliteDbPath, dt, "ItemDeliveryPrice", "InitItemDeliveryPriceList");
            if (IsLastPage(dt, queryCount))
            {
                return null;
            }
            // Only ItemId and BranchId mark the position, so the next call passes them back as
            // itemId and branchNo.
            return new Tuple<string, string>(LastValue(dt, "ItemId"), LastValue(dt, "BranchId"));
        }

        /// <summary>
        /// Writes one page of item suppliers into "ItemSup". Returns (ItemId, BranchId, Barcode,
        /// SupId) of the last row for the next page, or null after the last page.
        /// </summary>
        public Tuple<string, string, string, string> InitItemSupList(string sqliteDbPath, MaPrGetItemSupListReq req)
        {
            // req carries both the paging position and QueryCount. The caller copies the returned
            // keys back into req for the next call, and the other fields stay as they were.
            DbPars[] pars = ItemSupPars(req);
            DataTable dt = QueryPage("ma_pr_get_item_sup_list", pars);
            InitTable(sqliteDbPath, dt, "ItemSup", "InitItemSupList");
            // Uses req.QueryCount, the same value ItemSupPars sent as @QueryCount.
            if (IsLastPage(dt, req.QueryCount))
            {
                return null;
            }
            return new Tuple<string, string, string, string>(LastValue(dt, "ItemId"), LastValue(dt, "BranchId"), LastValue(dt, "Barcode"), LastValue(dt, "SupId"));
        }
        #endregion
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class ItemDefaultDI : AbsItemDI
    {
        public override AbsHelper GetDBHelper()
        {
            // Asks AbsHelper on every call; the instance caches no helper.
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class ItemXWZXDI : AbsItemDI
    {
        /// <summary>
        /// Public setter: changing CustId after construction sends the next GetDBHelper call to
        /// another database.
        /// </summary>
        public string CustId { get; set; }
        public ItemXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is looked up from CustId on every GetDBHelper call, which in
            // InsertAgrpGatherDetail means once per inserted row.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
