/*
 * Passes the device-info request unchanged to the base GetMachineCode without any access-token
 * check and returns the base's stream.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class DeviceImeiLocal : DeviceImeiRemote
    {
        public Stream GetMachineCode(DeviceInfoRequest req)
        {
            return base.GetMachineCode(req);
        }
    }
}
