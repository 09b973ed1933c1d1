/*
 * Picks a VIP payment-detail handler from the request's card type and gets the details through it.
 * Create chooses the subclass and stores the request in ReqObj. Callers then call GetVipPayDetail
 * on the returned object.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI;
using JalvaRen.Middleware.Data.PDA;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipPayInfo
{
    public class AbsVipPayBI
    {
        public MaPrGetVipPayDetailReq ReqObj { get; set; }

        public static AbsVipPayBI Create(MaPrGetVipPayDetailReq reqObj)
        {
            AbsVipPayBI r = null;
            // Only the exact value "1" selects MagneticStripeCardsVipPayBI; a null, blank or any
            // other card type falls to DefaultVipPayBI.
            if (!string.IsNullOrWhiteSpace(reqObj.CardType) && reqObj.CardType == "1")
            {
                r = new MagneticStripeCardsVipPayBI();
            }
            else
            {
                r = new DefaultVipPayBI();
            }
            r.ReqObj = reqObj;
            return r;
        }

        public virtual ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            return null;
        }
    }

    public class DefaultVipPayBI : AbsVipPayBI
    {
        public override ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            // When IsCyraVia is true, the lookup goes by VipNo alone. Otherwise the data layer is
            // chosen by MELROVANCustId and receives the whole request.
            if (HttpRequestZT.IsCyraVia())
            {
                return DefaultVipPayCommonBIZT.GetVipPayDetailZT(ReqObj.VipNo);
            }
            return AbsVipPayInfoDI.Create(ReqObj.MELROVANCustId).GetVipPayDetail(ReqObj);
        }
    }
}
