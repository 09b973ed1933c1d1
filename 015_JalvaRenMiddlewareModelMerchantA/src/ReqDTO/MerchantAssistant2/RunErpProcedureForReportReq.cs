namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 生成采购报表 
    /// </summary>
    public class RunErpProcedureForReportReq:BaseReq
    {
        /// <summary>
        /// 存储过程名称
        /// </summary>
        public string ProName { get; set; }
        
        /// <summary>
        /// 存储过程参数集合
        /// </summary>
        public string Parms { get; set; }
    }
}
