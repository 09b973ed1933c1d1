/*
 * Request updating an item's unit, sending both the new UnitNo and the previous OldUnitNo,
 * together with a unit factor and prices.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class UpdateItemUnitReq : BaseReq
    {
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string ItemSubno { get; set; }
        public string UnitNo { get; set; }
        public string UnitFactor { get; set; }
        /// <summary>
        /// The prices are decimals and default to 0 if omitted, while UnitFactor stays a string and
        /// is not parsed here.
        /// </summary>
        public decimal InPrice { get; set; }
        public decimal SalePrice { get; set; }
        public decimal VipPrice { get; set; }
        public decimal VipPrice2 { get; set; }
        public decimal VipPrice3 { get; set; }
        public decimal PfPrice { get; set; }
        public string OldUnitNo { get; set; }
    }
}
