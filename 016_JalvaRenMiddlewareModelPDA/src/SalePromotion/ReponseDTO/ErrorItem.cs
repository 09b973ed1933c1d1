namespace JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO
{
    /// <summary>
    /// 错误的商品
    /// </summary>
    public class ErrorItem
    {
        /// <summary>
        /// 错误的商品货号
        /// </summary>
        public string ItemSubNo { get; set; }

        /// <summary>
        /// 通过门店获取当前商品状态失败信息
        /// </summary>
        public string Msg { get; set; }
    }
}
