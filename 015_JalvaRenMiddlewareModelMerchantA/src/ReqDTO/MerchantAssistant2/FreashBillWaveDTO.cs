/*
 * Plain DTO that does not inherit BaseReq and pairs an item id with its item name.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class FreashBillWaveDTO
    {
        /// <summary>
        ///商品编号
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        ///商品名称
        /// </summary>
        public string ItemName { get; set; }
    }
}
