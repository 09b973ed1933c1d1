namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 生成采购订单,供货要货单结算 
    /// </summary>
    public class RunErpProcedureCommonFuncReq:BaseReq
    {
        /// <summary>
        /// 存储过程名称
        /// </summary>
        public string ProName { get; set; }
        
        /// <summary>
        /// 存储过程参数集合
        /// </summary>
        public string Parms { get; set; }

        /// <summary>
        /// 是否执行较长的时间
        /// </summary>
        public string IsExecLongTime { get; set; } = "0";
    }
}
