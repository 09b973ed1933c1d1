/*
 * Stocktaking insert request that pairs one master record with a list of detail lines, plus
 * integer paging and total counters. Master and Detail start as new empty instances, so a payload
 * that omits them still leaves non-null objects to read.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrInsertStocktakingReq : BaseReq
    {
        /// <summary>
        /// 页数
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页数量
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 商品总数
        /// </summary>
        public int DetailTotalCount { get; set; }
        
        public MaTStocktakingMasterReq Master { get; set; } = new MaTStocktakingMasterReq();

        public List<MaTStocktakingDetailReq> Detail { get; set; } = new List<MaTStocktakingDetailReq>();

        /// <summary>
        /// 递归标志
        /// </summary>
        public string Flag { get; set; } = "";
    }
}
