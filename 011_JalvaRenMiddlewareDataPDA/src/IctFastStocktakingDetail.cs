/*
 * Inserts one fast stocktaking detail row into ic_t_fast_stocktaking_detail. Processing is done
 * through the master class.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 快速盘点单明细
    /// </summary>
    public class IctFastStocktakingDetail : SuperDAl
    {

        public ReturnModel<string> Insert(IctFastStocktakingDetailRequest req)
        {
            return PdaSql.InsertRequest(null, "ic_t_fast_stocktaking_detail", req);
        }
    }
}
