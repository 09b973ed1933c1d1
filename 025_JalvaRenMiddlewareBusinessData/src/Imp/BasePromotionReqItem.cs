namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// One basket line sent for promotion pricing: the scanned code, its count, the branch, the
    /// member and the line's scan position.
    /// </summary>
    public class BasePromotionReqItem
    {
        public string ItemSubNo { get; set; }
        public string BranchNo { get; set; }
        public string VipNo { get; set; }
        public decimal Count { get; set; }
        public int Order { get; set; }
    }
}
