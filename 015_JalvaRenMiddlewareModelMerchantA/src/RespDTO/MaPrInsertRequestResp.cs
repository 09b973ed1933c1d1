/*
 * Response carrying only a sheet number, as a string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class MaPrInsertRequestResp
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
    }

}
