/*
 * Requests transfer order details for a branch by approval date, which is passed as a string.
 */
using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 调拨单接收
    /// </summary>
    public class TransferRequestDetailRequest
    {
        /// <summary>
        /// 审核日期
        /// </summary>
        public string approve_date { get; set; }

        /// <summary>
        /// 门店Id
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// The token and signature are plain strings with no default value.
        /// </summary>
        public string access_token { get; set; }
        public string sig { get; set; }
    }
}
