/*
 * Terminal context holding customer id, branch number, cashier number and name, and cash number as
 * auto-properties.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    public class posinfo
    {
        public int CustId { get; set; }
        public string BranchNo { get; set; }
        public string CashierNo { get; set; }
        public string CashierName { get; set; }
        //门店机号
        public string CashNo { get; set; }
    }
}
