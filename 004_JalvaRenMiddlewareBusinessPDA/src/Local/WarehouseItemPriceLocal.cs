/*
 * Forwards the warehouse item price count and list queries unchanged to WarehouseItemPriceRemote,
 * with no token check in this layer.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class WarehouseItemPriceLocal : Remote.WarehouseItemPriceRemote
    {
        public new Stream GetCount(WarehouseItemPriceCountRequest req)
        {
            return base.GetCount(req);
        }

        public new Stream GetList(WarehouseItemPriceRequest req)
        {
            return base.GetList(req);
        }
    }
}
