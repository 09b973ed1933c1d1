/*
 * Request sending an item number, a sub-number and an add type, on top of the BaseReq fields.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class CheckItemSubnoReq : BaseReq
    {
        public string ItemNo { get; set; }
        public string ItemSubno { get; set; }
        public string AddType { get; set; }
    }
}
