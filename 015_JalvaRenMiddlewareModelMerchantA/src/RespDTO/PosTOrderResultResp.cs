/*
 * Result of posting a POS order: sheet, flow and VIP numbers, new and total points, and a return
 * code with a message.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class PosTOrderResultResp
    {
        public string SheetNo { get; set; }
        public string FlowNo { get; set; }
        public string VipNo { get; set; }
        public string NewJf { get; set; }
        public string TotalJf { get; set; }
        public string Ret { get; set; }
        public string Msg { get; set; }
    }
}
