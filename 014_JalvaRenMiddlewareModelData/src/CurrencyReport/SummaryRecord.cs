/*
 * One progress record of a per-branch summary run. It holds the customer, the branch, the
 * operation date, a decimal progress value with state and status strings, and two timestamps.
 */
using System;
namespace JalvaRen.Middleware.Model.Data.CurrencyReport
{
   public class SummaryRecord
    {
        public int CustId { get; set; }
        public string Branch_no { get; set; }
        public string Branch_name { get; set; }
        public DateTime Oper_date { get; set; }
        public decimal ProgressBar { get; set; }
        public string OperState { get; set; }
        public string ProgressBarStatus { get; set; }
        public DateTime ProgressBarTime { get; set; }
        public DateTime SummaryRecordTime { get; set; }
    }
}
