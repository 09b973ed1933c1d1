/*
 * Requests branch data for retail items, with a row version marking where the fetch stands.
 */
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 2019/10/26
    /// 零售 - 商品分店抓取
    /// </summary>
    public class BitBranchInfoRequest
    {
        /// <summary>
        /// 2019/10/26
        /// 表内的数据唯一辨识
        /// </summary>
        public   string row_version { get; set; }
        /// <summary>
        /// Sent with sig; neither has a default, so both stay null unless set.
        /// </summary>
        public string access_token { get; set; }
        public string sig { get; set; }


    }
}
