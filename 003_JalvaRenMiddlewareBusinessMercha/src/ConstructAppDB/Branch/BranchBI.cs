/*
 * Fills the branch table of a customer's database file, either in full or from the row version
 * already stored in that file, and then writes the "branch" download stamp into the file.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.BranchDI;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.Branch
{
   public class BranchBI
    {
        public static BranchBI Create()
        {
            return new BranchBI();
        }

        public void WholeConstruct(string CustId, string DBPath)
        {
            Construct(CustId, DBPath,"-1");
        }

        public void IncrementConstruct(string CustId, string DBPath)
        {
            string rowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "branch");
            Construct(CustId, DBPath, rowVersion);
        }

       private void  Construct(string CustId,string DBPath,string RowVersion)
        {
            AbsBranchDI.Create(CustId).InitBranchList(DBPath,RowVersion);
            // Runs after the fill, so if InitBranchList throws, the stamp is never updated; a null
            // GetDownStamp result passes a null stamp on.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("branch")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "branch");
        }
    }
}
