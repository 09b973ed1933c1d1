using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 2019/10/26
    /// 零售 - 商品供应商抓取
    /// </summary>
    public class BitItemSupRequest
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
        /// The token and signature are carried as plain strings; this type does no checking of
        /// either value.
        /// </summary>
        public string access_token { get; set; }
        public string sig { get; set; }
    }
}
