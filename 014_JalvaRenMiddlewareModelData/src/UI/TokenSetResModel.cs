/*
 * Plain carrier for a token-setting result: a flag, customer code, token and product code, with no
 * logic.
 */
namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// Token设置结果：客户编码与Token，由门店信息配置向云端核对
    /// </summary>
    public class TokenSetResModel
    {
        public bool ResVal { get; set; }

        public string ClientCode { get; set; }

        public string Token { get; set; }

        public string ProductCode { get; set; }
    }
}
