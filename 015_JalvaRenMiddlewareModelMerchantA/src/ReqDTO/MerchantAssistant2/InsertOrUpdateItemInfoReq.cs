/*
 * Request that adds or updates one item. It carries identity, descriptive, classification and flag
 * strings together with seven decimal price fields, and AddType is sent alongside them.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class InsertOrUpdateItemInfoReq : BaseReq
    {
        public string ItemId { get; set; }
        public string ItemSubNo { get; set; }
        public string ItemName { get; set; }
        public string UnitNo { get; set; }
        public string ItemSize { get; set; }
        public string ProductArea { get; set; }
        public string ItemClsNo { get; set; }
        public string ItemBrand { get; set; }
        public string SupId { get; set; }
        /// <summary>
        /// FreshFlag and Status are strings, so their accepted values are not constrained by this
        /// type.
        /// </summary>
        public string FreshFlag { get; set; }
        public string PyStr { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// The price fields are decimal, not string. An omitted price therefore arrives as 0 rather
        /// than null, and a receiver cannot tell it apart from a real zero price.
        /// </summary>
        public decimal InPrice { get; set; }
        public decimal SalePrice { get; set; }
        public decimal VipPrice { get; set; }
        public decimal VipPrice1 { get; set; }
        public decimal VipPrice2 { get; set; }
        public decimal PfPrice { get; set; }
        public decimal PsPrice { get; set; }
        public string AddType { get; set; }
        public string OperId { get; set; }
        public string Memo { get; set; }
        public string ItemSubNos { get; set; }/*null，或自定字符串字典*/
        /// <summary>
        /// ValidDays and OutDays are strings, so they are not parsed or range-checked here.
        /// </summary>
        public string ValidDays { get; set; }
        public string PsSpec { get; set; }
        public string OutDays { get; set; }
        public string CgSpec { get; set; }

        public string IntegralFlag { get; set; }
        public string IntegralScore { get; set; }
        public string ItemDptNo { get; set; }/*部门*/
    }
}
