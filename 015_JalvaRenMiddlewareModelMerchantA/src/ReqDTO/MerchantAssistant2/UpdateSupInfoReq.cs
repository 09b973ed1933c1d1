/*
 * Request updating one record keyed by SupId, with name, contact, phone, address, region, order
 * and sale details as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class UpdateSupInfoReq : BaseReq
    {
        public string SupId { get; set; }
        public string SupName { get; set; }
        public string Linkman { get; set; }
        public string Tel { get; set; }
        public string Address { get; set; }
        public string RegionNo { get; set; }
        /// <summary>
        /// Status is an int, so an omitted status is sent as 0 rather than null.
        /// </summary>
        public int Status { get; set; }
        public string OrderMan { get; set; }
        public string SaleWay { get; set; }
        public string DeductAmt { get; set; }
        public string Memo { get; set; }
    }
}
