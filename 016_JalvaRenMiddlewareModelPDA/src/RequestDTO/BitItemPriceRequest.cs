/*
 * Requests item prices for one branch, with a row version marking where the fetch stands.
 */
using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 2019/10/26
    /// 零售 - 商品价格在抓取
    /// </summary>
    public class BitItemPriceRequest
    {
        /// <summary>
        /// 2019/10/26
        /// 表内的数据唯一辨识
        /// </summary>
        public string row_version { get; set; }

        /// <summary>
        /// 分店代码
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// The token and sig travel with branch_no and row_version; none of the four has a default.
        /// </summary>
        public string access_token { get; set; }
        public string sig { get; set; }

    }
}
