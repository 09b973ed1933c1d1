namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 根据商品货号获取多单位列表
    /// </summary>
    public class GetItemUnitList2Req : BaseReq
    {
        #region Properties
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemNo { get; set; }
        #endregion
    }
}
