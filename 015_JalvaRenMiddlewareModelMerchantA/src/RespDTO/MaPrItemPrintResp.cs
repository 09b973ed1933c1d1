/*
 * One print column entry: a column number and its description, both held as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class MaPrItemPrintResp
    {
        /// <summary>
        /// ColumnNo
        /// </summary>
        public string ColumnNo { get; set; }

        /// <summary>
        /// ColumnDesc
        /// </summary>
        public string ColumnDesc { get; set; }
    }
}
