using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 2019/10/26
    /// 零售 - 商品单位抓取2
    /// </summary>
    public class BitItemUnitRequest2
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
        /// Token值辨识
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// sig值方式为sso方式
        /// </summary>
        public string sig { get; set; }
    }
}
