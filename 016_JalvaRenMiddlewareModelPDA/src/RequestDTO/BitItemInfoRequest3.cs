using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 同步商品条码
    /// </summary>
    public class BitItemInfoRequest3
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        public string itemno { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public decimal flow_id { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// SSO 验证
        /// </summary>
        public string sig { get; set; }


    }
}
