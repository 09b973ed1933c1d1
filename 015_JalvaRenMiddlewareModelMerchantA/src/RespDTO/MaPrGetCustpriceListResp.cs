/*
 * Price row per item, branch and customer, with price type, price, discount and unit, all held as
 * unparsed strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class MaPrGetCustpriceListResp
	{
		public string ItemId { get; set; }
		public string BranchId { get; set; }
		public string CustId { get; set; }
		public string PriceType { get; set; }
		public string CustPrice { get; set; }
		public string Discount { get; set; }
		public string UnitNo { get; set; }
	}
}
