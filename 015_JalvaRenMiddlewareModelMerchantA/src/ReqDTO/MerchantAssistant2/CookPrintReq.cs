/*
 * Print request carrying a print name and, for a second use, an item id, sub-number, row version
 * and query count.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class CookPrintReq : BaseReq
    {
        public string PrintName { get; set; }/*小票模块*/ 
        public string ItemId { get; set; }/*合单模块*/
        public string ItemSubNo { get; set; }
        public string RowVersion { get; set; }
        /// <summary>
        /// QueryCount is an int, so an unset count is sent as 0.
        /// </summary>
        public int QueryCount { get; set; }
    }
}
