/*
 * Bundles a member payment with its sales order so that one member checkout is sent in one
 * request.
 */
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 會員自結账
    /// </summary>
    public class VipPayAndCostRequest
    {
        /// <summary>
        /// 口令序列
        /// </summary>
        public string access_token { get; set; }
        /// <summary>
        /// Built at construction, so this is never null by default and callers can set its fields
        /// directly.
        /// </summary>
        public VipPayInfoRequest VipPayInfoRequest { get; set; } = new VipPayInfoRequest();
        public  PosTSalessRequest PosTSalessRequest { get; set; } = new PosTSalessRequest();
  
}
}
