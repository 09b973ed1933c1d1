/*
 * Requests transfer order masters for a branch by approval date, in the same shape as the detail
 * request.
 */
using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 调拨单接收
    /// </summary>
    public class TransferRequestMasterRequest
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
