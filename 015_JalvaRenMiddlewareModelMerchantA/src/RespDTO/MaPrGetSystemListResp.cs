namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// System variable row. SysVarValue is always a string, whatever kind of value it represents.
    /// </summary>
    public class MaPrGetSystemListResp
    {
        /// <summary>
        /// 系统变量ID
        /// </summary>
        public string SysVarId { get; set; }

        /// <summary>
        /// 系统变量名
        /// </summary>
        public string SysVarName { get; set; }

        /// <summary>
        /// 系统变量值
        /// </summary>
        public string SysVarValue { get; set; }
    }
}
