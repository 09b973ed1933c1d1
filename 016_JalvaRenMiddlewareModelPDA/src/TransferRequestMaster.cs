/*
 * Header row of a request sheet naming the in and out branches, the operator and the approval;
 * total_amt is the only decimal, and dates and approve_flag stay strings.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 请货单表头（pda_pr_get_transferrequest_master 的结果行）
    /// </summary>
    public class TransferRequestMaster
    {
        public string sheet_no { get; set; }
        public string in_branch_no { get; set; }
        public string out_branch_no { get; set; }
        public string oper_id { get; set; }
        public string oper_date { get; set; }
        public decimal total_amt { get; set; }
        public string approve_flag { get; set; }
        public string approve_date { get; set; }
    }
}
