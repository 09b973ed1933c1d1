namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取区域列表
    /// </summary>
    public class MaPrGetRegionListReq : BaseReq
    {
        /// <summary>
        /// 区域类型
        /// </summary>
        public string AreaType { get; set; }
    }
}
