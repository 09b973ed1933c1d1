namespace JalvaRen.Middleware.Model.Data.CurrencyReport
{
    /// <summary>
    /// Screen-level request. CustId and ProductType read as 0 when omitted.
    /// </summary>
    public class CallOfflineScreenDTO
    {
        /// <summary>
        /// *1319
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// *1319
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// *1319
        /// </summary>
        public string GrantType { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public int ProductType { get; set; }
        /// <summary>
        /// DaysReport WeeksReport MonthsReport
        /// </summary>
        public string DataType { get; set; }
        /// <summary>
        /// Kept as one string, so any list format is set by the caller, not this type.
        /// </summary>
        public string BranchNos { get; set; }
    }
}
