/*
 * Inserts one print code detail row into ic_t_print_code_detail. The sheet is processed through
 * the master class.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 条码打印单明细
    /// </summary>
    public class IctPrintCodeDetail : SuperDAl
    {

        public ReturnModel<string> Insert(IctPrintCodeDetailRequest req)
        {
            return PdaSql.InsertRequest(null, "ic_t_print_code_detail", req);
        }
    }
}
