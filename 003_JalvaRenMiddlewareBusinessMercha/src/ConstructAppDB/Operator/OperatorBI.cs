/*
 * Fills operator rows for one branch into a customer's database file, either in full or from the
 * row version stored under "operator" in that file, and then writes the "operator" download stamp.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.OperatorDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.Operator
{
    public class OperatorBI
    {
        public static OperatorBI Create()
        {
            return new OperatorBI();
        }


        public void WholeConstruct(string CustId, string DBPath, string BranchNo)
        {
            Construct(CustId,DBPath,BranchNo,"-1");
        }

        public void IncrementConstruct(string CustId, string DBPath, string BranchNo)
        {
            string rowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "operator");
            // Only the row version is file-specific; the branch scope comes from the caller on
            // both paths.
            Construct(CustId, DBPath, BranchNo, rowVersion);
        }

        public void Construct(string CustId, string DBPath,string BranchNo,string RowVersion)
        {
            AbsOperatorDI.Create(CustId).InitOperatorList(DBPath, BranchNo, RowVersion);
            // The stamp is written after InitOperatorList returns, so a throwing fill leaves the
            // old stamp; a null GetDownStamp result passes a null stamp on.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("operator")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "operator");
        }
    }  
}
