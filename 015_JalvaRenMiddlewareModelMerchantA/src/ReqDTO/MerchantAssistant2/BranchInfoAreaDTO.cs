namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 门店区域参数
    /// </summary>
    public class BranchInfoAreaDTO
    {
        /// <summary>
        /// 门店区域号
        /// </summary>
        public string BranchAreaNo { get; set; }

      
    }
}
