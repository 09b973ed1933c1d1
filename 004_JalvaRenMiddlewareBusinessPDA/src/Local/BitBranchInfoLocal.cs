/*
 * Passes the branch information list query unchanged to BitBranchInfoRemote.GetList and returns
 * its stream.
 */
using System.IO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class BitBranchInfoLocal : Remote.BitBranchInfoRemote
    {
        public new Stream GetList(BitBranchInfoRequest req)
        {
            return base.GetList(req);
        }
    }
}
