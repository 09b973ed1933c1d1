/*
 * Runs item master queries for the PDA: incremental downloads by row_version, a paged list,
 * counts, lookups by item number, flow id or code, and extended fields for one item. Every method
 * delegates to DBHelper.Instance against SQL Server, mostly through stored procedures, with two
 * direct SELECTs. The class holds no per-call state, and a shared instance is exposed through
 * Instance.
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
    /// 商品档案(bi_t_item_info)：增量下载、分页、按编码取，以及促销计价用的扩展信息与多条码视图
    /// </summary>
    public class BitItemInfoDI
    {
        /// <summary>
        /// Created once when the class is first used, then returned by Instance. The implicit
        /// public constructor still allows separate instances.
        /// </summary>
        private static readonly BitItemInfoDI _instance = new BitItemInfoDI();

        public static BitItemInfoDI Instance
        {
            get { return _instance; }
        }

        public ReturnModel<List<BitItemInfo>> GetList(string row_version)
        {
            // Both download procedures use the RowVersion helper, so a blank version is handled
            // the same way in each.
            return DBHelper.Instance.GetRMList<BitItemInfo>(ProcessRMType.SqlStore, "pda_pr_get_item_info", new[] { RowVersion(row_version) }, DbModelType.SqlServer, "");
        }

        public ReturnModel<List<BitItemInfo>> GetForDwtList(string row_version)
        {
            return DBHelper.Instance.GetRMList<BitItemInfo>(ProcessRMType.SqlStore, "dwt_pr_get_item_info", new[] { RowVersion(row_version) }, DbModelType.SqlServer, "");
        }

        private static DbPars RowVersion(string row_version)
        {
            // A blank value becomes "-1"; any other text is passed through unchanged, up to 50
            // characters.
            return PdaSql.Str("@row_version", string.IsNullOrWhiteSpace(row_version) ? "-1" : row_version, 50);
        }

        /// <summary>
        /// 分页取商品；pager[0]为总页数，pager[1]为总记录数(默认第1页、每页10条)
        /// </summary>
        public ReturnModel<List<BitItemInfo2>> GetAllList(BitItemInfoRequest2 req, ref object[] pager)
        {
            // With req null or its fields blank, the request defaults to page 1 with 10 rows. For
            // example, currpageindex "3" with pagesize "" asks for page 3 with 10 rows per page.
            DbPars[] pars =
            {
                PdaSql.Str("@CurrPageIndex", string.IsNullOrWhiteSpace(req?.currpageindex) ? "1" : req.currpageindex, 50),
                PdaSql.Str("@PageSize", string.IsNullOrWhiteSpace(req?.pagesize) ? "10" : req.pagesize, 50),
                PdaSql.Out("@TotalPages", 50), PdaSql.Out("@TotalRecords", 50)
            };
            return DBHelper.Instance.GetRMList<BitItemInfo2>("pda_pr_get_item_info_app", pars, ref pager, DbModelType.SqlServer);
        }

        /// <summary>
        /// 商品总数
        /// </summary>
        public ReturnModel<string> GetCount()
        {
            // An empty parameter array is passed rather than null, and the count comes back as a
            // string inside the ReturnModel.
            return DBHelper.Instance.Query(ProcessRMType.SqlStore, "pda_pr_get_item_info_cnt", new DbPars[0], DbModelType.SqlServer);
        }

        /// <summary>
        /// 门店可售商品总数(美乐淘版)
        /// </summary>
        public ReturnModel<string> GetCountForMeltaZo(string branch_no)
        {
            // This count is limited to one branch, unlike GetCount, which covers all items.
            return DBHelper.Instance.Query(ProcessRMType.SqlStore, "mlt_pr_get_item_info_cnt", new[] { PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer);
        }

        public ReturnModel<List<BitItemInfo2>> GetListByItemNo(string itemno)
        {
            // Returns a list, not a single model, and the item number is sent as text of up to 50
            // characters.
            return DBHelper.Instance.GetRMList<BitItemInfo2>(ProcessRMType.SqlStore, "pda_pr_get_item_info_by_itemno", new[] { PdaSql.Str("@item_no", itemno, 50) }, DbModelType.SqlServer, "");
        }

        /// <summary>
        /// 美乐淘版：从flow_id之后取门店的商品
        /// </summary>
        public ReturnModel<List<BitItemInfo2>> GetListByItemNoForMeltaZo(decimal flow_id, string branch_no)
        {
            // flow_id is sent as a decimal parameter, and branch_no is sent as text of up to 50
            // characters.
            return DBHelper.Instance.GetRMList<BitItemInfo2>(ProcessRMType.SqlStore, "mlt_pr_get_item_info_by_flowid",
                new[] { PdaSql.Dec("@flow_id", flow_id), PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer, "");
        }

        /// <summary>
        /// 商品的生鲜/生命周期等扩展信息；商品不存在时为null
        /// </summary>
        public BitItemInfoEx1 GetItemExtInfo(int item_id)
        {
            // Reads eleven columns of the row matching item_id. DBHelper.GetModel maps them onto
            // BitItemInfoEx1.
            return DBHelper.Instance.GetModel<BitItemInfoEx1>(ProcessRMType.SQL,
                "select item_subno,sx_flag,sx_type,lifecycle_flag,min_saleprice,use_flag,item_clsno,item_size,enable_possale,custgiving_flag,item_brand from bi_t_item_info where item_id=@item_id",
                new[] { PdaSql.Int("@item_id", item_id) }, DbModelType.SqlServer);
        }

        /// <summary>
        /// 按自编码/条码在商品视图中查找(同一编码可能对应多件商品)
        /// </summary>
        public List<BIVItemSubnoResq> GetVItemList(string item_subno)
        {
            // A null Data in the result becomes an empty list, so callers can iterate without a
            // null check. The ReturnModel's Success and Message are not passed on.
            return DBHelper.Instance.GetRMList<BIVItemSubnoResq>(ProcessRMType.SQL, "select * from bi_v_item_subno where item_subno=@item_subno",
                new[] { PdaSql.Str("@item_subno", item_subno, 50) }, DbModelType.SqlServer, "").Data ?? new List<BIVItemSubnoResq>();
        }
    }
}
