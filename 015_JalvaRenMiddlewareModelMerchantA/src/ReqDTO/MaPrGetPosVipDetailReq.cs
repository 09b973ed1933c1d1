namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 查询POS客户明细
    /// </summary>
    public class MaPrGetPosVipDetailReq : BaseReq
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
    }
}
