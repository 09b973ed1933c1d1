namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 操作员列表
    /// </summary>
    public class MaPrGetOperatorListReq:BaseReq
    {
        /// <summary>
        /// 起始数据行号
        /// </summary>
        public string RowVersion { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
    }
    /// <summary>
    /// 根据操作员编码获取操作员信息
    /// </summary>
    public class GetOperatorByIdReq : BaseReq
    {
        #region Properties
        /// <summary>
        /// 起始数据行号
        /// </summary>
        public string RowVersion { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 操作员编码
        /// </summary>
        public string OperId { get; set; }
        #endregion
    }
}
