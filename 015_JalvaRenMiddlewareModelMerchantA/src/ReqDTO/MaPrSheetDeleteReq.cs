namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Deletes one sheet, picked by its sheet type and number; OrperId is the operator.
    /// </summary>
    public class MaPrSheetDeleteReq: BaseReq
    {
        /// <summary>
        /// 单据类型
        /// </summary>
        public string SheetType { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string OrperId { get; set; }
    }
}
