/*
 * Inserts a delivery receiving detail row into ic_t_delivery_receiving_detail. There is no Process
 * step here; that lives on the master class.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 配送收货单明细
    /// </summary>
    public class IctDeliveryReceivingDetail : SuperDAl
    {

        public ReturnModel<string> Insert(IctDeliveryReceivingDetailRequest req)
        {
            return PdaSql.InsertRequest(null, "ic_t_delivery_receiving_detail", req);
        }
    }
}
