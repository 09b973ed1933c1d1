using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 2019/10/26
    /// 零售 - 商品价格在抓取2
    /// </summary>
    public class BitItemPriceRequest2
    {
        /// <summary>
        /// 目前第几页索引
        /// </summary>
        public string currpageindex { get; set; }

        /// <summary>
        /// 分店代码
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 每页会抓取的数量
        /// </summary>
        public string pagesize { get; set; }

        /// <summary>
        /// Page index and page size are strings here, so a non-numeric value is only caught where
        /// they are parsed.
        /// </summary>
        public string access_token { get; set; }
        public string sig { get; set; }
       
    }
}
