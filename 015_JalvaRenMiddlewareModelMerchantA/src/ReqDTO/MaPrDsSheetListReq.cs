/*
 * Sheet-list query taking an operator number and a From/To range, all three passed as plain
 * strings.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrDsSheetListReq : BaseReq
    {
        public string AsOperNo { get; set; }

        public string AsFrom { get; set; }

        public string AsTo { get; set; }
    }
}
