using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 2019/10/26
    /// 零售 - 商品基本信息抓取2
    /// </summary>
    public class BitItemInfoRequest2
    {
        /// <summary>
        /// 目前第几页索引
        /// </summary>
        public string currpageindex { get; set; }

        /// <summary>
        /// 每页会抓取的数量
        /// </summary>
        public string pagesize { get; set; }
        /// <summary>
        /// Paged variant of the item info fetch; index and size stay strings, with no default and
        /// no range set in this type.
        /// </summary>
        public string access_token { get; set; }
        public string sig { get; set; }

    }
}
