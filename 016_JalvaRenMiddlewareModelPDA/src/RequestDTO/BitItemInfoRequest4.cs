using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 同步商品条码
    /// </summary>
    public class BitItemInfoRequest4
    {


        /// <summary>
        /// 门店编码
        /// </summary>
        public   string branch_no { get; set; }
        
        /// <summary>
        /// SSO 验证
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// Only the branch code is carried; the doc comment above access_token covers the token,
        /// and sig has none of its own.
        /// </summary>
        public string sig { get; set; }


    }
}
