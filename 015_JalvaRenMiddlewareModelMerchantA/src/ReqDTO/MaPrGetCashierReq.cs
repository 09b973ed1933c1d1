/*
 * Cashier lookups scoped to a branch and a row version. The second class adds a cashier number to
 * narrow the result to one cashier.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetCashierReq : BaseReq
    {
        /// <summary>
        /// 行版本号
        /// </summary>
        public string RowVersion { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }
    }

    /// <summary>
    /// Same as `MaPrGetCashierReq` plus `CashierNo`, which selects a single cashier within the
    /// branch.
    /// </summary>
    public class GetCashierByCashierNoReq : BaseReq
    {
        public string RowVersion { get; set; }
        public string BranchNo { get; set; }
        public string CashierNo { get; set; }
    }
}
