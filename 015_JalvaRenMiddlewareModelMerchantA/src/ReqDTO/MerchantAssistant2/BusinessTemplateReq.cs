namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 业务模板
    /// </summary>
    public class BusinessTemplateReq: BaseReq
    {
        /// <summary>
        /// 版本
        /// </summary>
        public string RowVersion { get; set; }

        /// <summary>
        /// 模板编号
        /// </summary>
        public string TemplateNo { get; set; }

        /// <summary>
        /// 品项号
        /// </summary>
        public string ItemId { get; set; }
    
        /// <summary>
        /// 查询数量
        /// </summary>
        public int QueryCount { get; set; }
    }
}
