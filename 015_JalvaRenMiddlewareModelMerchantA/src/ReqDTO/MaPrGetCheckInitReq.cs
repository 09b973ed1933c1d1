/*
 * Stocktaking initialisation request naming the operator and the designated check number, both
 * sent as strings.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetCheckInitReq : BaseReq
    {
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 盘点指定
        /// </summary>
        public string CheckNo { get; set; }
    }
}
