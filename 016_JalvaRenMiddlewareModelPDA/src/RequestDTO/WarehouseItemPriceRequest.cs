using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 分店订货提交
    /// </summary>
    public class WarehouseItemPriceRequest
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branchno { get; set; }
        /// <summary>
        /// 物料编码
        /// </summary>
        public string itemno { get; set; }

        /// <summary>
        /// Carries branch, item code and signature only; there is no access token field on this
        /// request.
        /// </summary>
        public string sig { get; set; }
    }
}
