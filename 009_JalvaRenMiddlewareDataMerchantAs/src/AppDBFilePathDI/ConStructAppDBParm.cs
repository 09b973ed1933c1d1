namespace JalvaRen.Middleware.Data.MerchantAssistant.AppDBFilePathDI
{
    /// <summary>
    /// The customer and branch whose mobile database is built.
    /// </summary>
    public class ConStructAppDBParm
    {
        public string CustId { get; set; }

        public string BranchNo { get; set; }
    }
}
