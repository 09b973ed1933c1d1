/*
 * Plain carrier of a till setting: customer id, branch, cashier number and name, and till number,
 * with no logic.
 */
namespace JalvaRen.Middleware.Model.Data
{
    /// <summary>
    /// 收银机设置（门店、收银员、收银机号）
    /// </summary>
    public class posinfo
    {
        public int CustId { get; set; }
        public string BranchNo { get; set; }
        public string CashierNo { get; set; }
        public string CashierName { get; set; }
        public string CashNo { get; set; }
    }
}
