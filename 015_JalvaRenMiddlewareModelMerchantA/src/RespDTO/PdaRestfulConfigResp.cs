namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Connection settings returned to the handheld client. Ip and Port are strings and are not
    /// validated here.
    /// </summary>
    public class PdaRestfulConfigResp
    {
        /// <summary>
        /// 指定IP
        /// </summary>
        public string Ip { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public string Port { get; set; }
        /// <summary>
        /// 10201
        ///到处收款条码存放路径
        /// </summary>
        public string ProductCodeForMerchantAssistant { get; set; }
    }
}
