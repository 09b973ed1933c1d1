namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 更新系统设置
    /// </summary>
    public class UpdateFreashPrBillSystemSetReq : BaseReq
    {
        /// <summary>
        /// 系统设置ID编号
        /// </summary>
        public string SysVarId { get; set; }
        /// <summary>
        /// 系统设置值            
        /// </summary>
        public string SysVarValue { get; set; }
    }
}
