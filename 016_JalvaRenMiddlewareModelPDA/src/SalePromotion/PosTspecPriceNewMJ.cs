/*
 * Extends the PosTspecPriceNew promotion record with one boolean flag, amt_check.
 */
namespace JalvaRen.Middleware.Model.PDA.SalePromotion
{
    /// <summary>
    /// CS扩展对应类
    /// </summary>
    public class PosTspecPriceNewMJ : PosTspecPriceNew
    {
        public bool amt_check { get; set; }
    }
}
