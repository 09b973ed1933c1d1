/*
 * Delete response carrying only the sheet number, as a string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class MaPrSheetDeleteResp
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
    }
}
