namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 门店区域参数
    /// </summary>
    public class BranchInfoAreaReq:BaseReq
    {
        /// <summary>
        /// 门店区域号
        /// </summary>
        public string BranchAreaNo { get; set; }

        /// <summary>
        /// 门店区域名称
        /// </summary>
        public string BranchAreaName { get; set; }

        /// <summary>
        /// 门店区域备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 门店号(当中间用,不用做分割符号)
        /// </summary>
        public string Branchnos { get; set; }

        /// <summary>
        /// Operator that makes the change.
        /// </summary>
        public string Operid { get; set; }
    
    }
}
