/*
 * Requests basic item data, with a row version marking where the fetch stands.
 */
using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 2019/10/26
    /// 零售 - 商品基本信息抓取
    /// </summary>
    public class BitItemInfoRequest
    {
        /// <summary>
        /// 2019/10/26
        /// 表内的数据唯一辨识
        /// </summary>
        public string row_version { get; set; }
        /// <summary>
        /// Like sig below, this has no default and stays null unless set.
        /// </summary>
        public string access_token { get; set; }
        public string sig { get; set; }
    }
}
