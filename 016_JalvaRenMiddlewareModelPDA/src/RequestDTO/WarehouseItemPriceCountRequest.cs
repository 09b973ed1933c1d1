/*
 * Asks for a branch's warehouse item price count, signed by sig.
 */
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    public class WarehouseItemPriceCountRequest
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }
        public string sig { get; set; }
    }
}
