/*
 * Pairs a sheet number with its `XqOrderNo`, both strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class PosTSalessXqOrdernoBakResp
    {
        public string SheetNo { get; set; }
        public string XqOrderNo { get; set; }
    }
}
