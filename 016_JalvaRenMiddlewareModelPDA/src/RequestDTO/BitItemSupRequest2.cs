using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 零售 - 商品供应商抓取2
    /// </summary>
    public class BitItemSupRequest2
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
        /// Unlike the version-based supplier request, this one pages by index and size, and both
        /// are strings, so any parsing into numbers happens elsewhere.
        /// </summary>
        public string access_token { get; set; }
        public string sig { get; set; }
    }
}
