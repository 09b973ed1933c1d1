/*
 * Hands the cash self-buy registration query unchanged to SsPrRegeditCashSelfBuyRemote.GetList and
 * returns its stream.
 */
using JalvaRen.Middleware.Business.Data;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SsPrRegeditCashSelfBuyLocal : Remote.SsPrRegeditCashSelfBuyRemote
    {
        public new Stream GetList(SsPrRegeditCashRequest req)
        {
            return base.GetList(req);
        }
    }
}
