/*
 * Exposes three print-template setting lookups. Each passes its PrintTmpSettingRequest unchanged
 * to the inherited method of the same name and returns that method's Stream, and none of them
 * checks an access token.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class PrintSettingLocal: PrintSettingRemote
    {
        public Stream GetPrintSettingSelfBuy(PrintTmpSettingRequest req)
        {
            return base.GetPrintSettingSelfBuy(req);
        }

        public Stream GetPrintSettingScanQRBuy(PrintTmpSettingRequest req)
        {
            return base.GetPrintSettingScanQRBuy(req);
        }

        public Stream GetPrintSettingLingShouKaiDan(PrintTmpSettingRequest req)
        {
            return base.GetPrintSettingLingShouKaiDan(req);
        }
    }
}
