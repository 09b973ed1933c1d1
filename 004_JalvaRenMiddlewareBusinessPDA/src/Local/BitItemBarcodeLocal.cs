/*
 * Guards the item barcode lookup with ValidateAccessToken. Only StatusNo "-100" or "-15" reaches
 * BitItemBarcodeRemote.GetList, and any other check result is returned through Result.
 */
using System.IO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class BitItemBarcodeLocal : Remote.BitItemBarcodeRemote
    {
        public new Stream GetList(BitItemBarcodeRequest req)
        {
            ReturnModel<string> model = ValidateAccessToken(req.access_token);
            if (model.StatusNo != (-100).ToString() && model.StatusNo != (-15).ToString())
            {
                return Result(model);
            }

            return base.GetList(req);
        }
    }
}
