/*
 * Wraps the item-information queries of the base class. GetItemList validates the request's access
 * token first and returns the validation error as the response stream unless its status is "-100"
 * or "-15". The other three queries forward straight to the base with no token check.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class BitItemInfoLocal : BitItemInfoRemote
    {
        public Stream GetItemList(BitItemInfoRequest req)
        {
            var error = ValidateAccessToken(req.access_token);
            if (error.StatusNo != "-100" && error.StatusNo != "-15")
            {
                return Result(error);
            }
            return base.GetItemList(req);
        }

        public Stream GetAllItemInfoList(BitItemInfoRequest2 req)
        {
            return base.GetAllItemInfoList(req);
        }

        public Stream GetItemListByItemNo(BitItemInfoRequest3 req)
        {
            return base.GetItemListByItemNo(req);
        }

        public Stream GetItemCount(BitItemInfoRequest4 req)
        {
            return base.GetItemCount(req);
        }
    }
}
