using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 2019/10/26
    /// 零售 - 商品促销抓取
    /// </summary>
    public class BitItemSmpriceRequest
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
        /// Same shape as the supplier and price requests: a row version cursor plus branch code,
        /// then token and signature.
        /// </summary>
        public string access_token { get; set; }
        public string sig { get; set; }
    }
}
