namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant
{
    /// <summary>
    /// Result kinds that the micro-platform calls put into ExtInfo of their reply.
    /// </summary>
    public enum ReturnCodeTypes
    {
        /// <summary>
        /// 成功: same code as ReturnEnum.Success.
        /// </summary>
        Success = -100
    }
}
