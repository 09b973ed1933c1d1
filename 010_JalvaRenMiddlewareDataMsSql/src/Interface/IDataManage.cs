/*
 * Groups data calls that each get a dbConfig string from the caller and return either a raw
 * DataSet or typed lists.
 */
using JalvaRen.Middleware.Model.Data.UI;
using System.Collections.Generic;
using System.Data;
using JalvaRen.Middleware.Model.Data.YSManage;
using JalvaRen.Middleware.Model.PDA;

namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataManage
    {
        /// <summary>
        /// Its parameters arrive as one string rather than as a model, so the caller must build
        /// that string in the form the implementation expects.
        /// </summary>
        DataSet DataCall(string paramModel, string dbConfig);

        /// <summary>
        /// 生财宝分店信息数据
        /// </summary>
        List<ZzgZfBranchInfo> GetZzgZfBranchInfo(string branchName, int pageSize, int currentPage, string dbConfig,
            ref int totalSize);

        /// <summary>
        /// Unlike the other calls here, dbConfig comes first and the branch number second, so
        /// positional callers must keep that order.
        /// </summary>
        List<PdaPosCodeModel> GetPosCode(string dbConfig,string Branch_no);

        List<PdaCashierModel> GetPdaCashier(string branchNo, string dbConfig);

        /// <summary>
        /// 获取商品
        /// </summary>
        List<SsPrGetItemDetail> GetItemList(string BranchNo, string ItemSubNo, string Vip_No, string dbConfig);
    }
}
