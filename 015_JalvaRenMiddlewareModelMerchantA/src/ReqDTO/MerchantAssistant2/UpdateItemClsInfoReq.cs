/*
 * Request updating an item class's name, sending its own number together with its parent class
 * number.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class UpdateItemClsInfoReq : BaseReq
    {
        public string ItemClsParentNo { get; set; }
        public string ItemClsNo { get; set; }
        public string ItemClsName { get; set; }
    }
}
