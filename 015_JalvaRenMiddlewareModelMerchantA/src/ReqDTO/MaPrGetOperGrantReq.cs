namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 操作员权限列表
    /// </summary>
    public class MaPrGetOperGrantReq:BaseReq
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 应用版本
        /// </summary>
        public string AppVersion { get; set; }
    }
}
