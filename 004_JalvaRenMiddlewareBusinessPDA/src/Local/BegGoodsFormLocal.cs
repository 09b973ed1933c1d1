/*
 * Passes the master and detail queries for a beg-goods form straight to BegGoodsFormRemote. Both
 * queries take the same BegGoodsFormRequest type.
 */
using System.IO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class BegGoodsFormLocal : Remote.BegGoodsFormRemote
    {
        public new Stream GetMasterList(BegGoodsFormRequest req)
        {
            return base.GetMasterList(req);
        }

        public new Stream GetDetailList(BegGoodsFormRequest req)
        {
            return base.GetDetailList(req);
        }
    }
}
