namespace JalvaRen.Middleware.Model.PDA.Utils
{
    /// <summary>
    /// XML\PDAConfig.xml中一个产品的PDA配置
    /// </summary>
    public class PDAConfigItem
    {
        public string ProductCode { get; set; }

        /// <summary>
        /// PDA初始化数据库脚本；有值时启动特卖数据定时处理
        /// </summary>
        public string InitDBScriptUrl { get; set; }

        /// <summary>
        /// 商家助手脚本；有值时启动订单王特卖数据定时处理
        /// </summary>
        public string MerchantAssistantSqlUrl { get; set; }
    }
}
