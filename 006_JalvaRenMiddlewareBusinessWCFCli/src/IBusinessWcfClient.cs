/*
 * Declares a client's branch log-in, by number and flag or by key, and its log-out.
 */
namespace JalvaRen.Middleware.Business.WCFClient
{
    public interface IBusinessWcfClient
    {

        bool LogInBranch(int i, bool flag);

        bool LogInBranchByKey(string key);

        bool LogInBranchByKey(string key, int i, bool flag);

        void LogOutBranch();

    }
}
