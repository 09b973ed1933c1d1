/*
 * Looks up a member by card number; carries the signature and token.
 */
using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 根據會員卡號撈出3餘額和openid
    /// </summary>
    public class VipPayRequest
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// No default value, so this is null unless the caller sets it.
        /// </summary>
        public string sig { get; set; }
        public string access_token { get; set; }
    }
}
