/*
 * Declares a WCF service contract whose single parameterless operation delivers a close notice.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Job.Imp
{
    [ServiceContract]
    public interface ICloseNotice
    {
        [OperationContract]
        void CloseNoticeFunc();
    }
}
