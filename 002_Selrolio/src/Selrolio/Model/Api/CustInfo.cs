/*
 * Data shapes for the cloud client-sync API: merchant details, store details, the pair of them,
 * and the SetCustBranchInfo reply, which carries a result flag with the merchant number and token.
 */
namespace Selrolio.Model.Api
{
    public class CustInfo
    {
        /// <summary>
        /// RetrieveCustForm reads this wrapped in KmmResult and only checks that data is present.
        /// </summary>
        public int CustId { get; set; }
        public string Token { get; set; }
        public string CustName { get; set; }
        public string OrganNo { get; set; }
        public string OrganName { get; set; }
        public int OrganStatus { get; set; }
        public string Contact { get; set; }
        public string ContactPhone { get; set; }
        public string ProductId { get; set; }
        public string ProductIdExt { get; set; }
    }

    public class BranchInfo
    {
        public int CustId { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchType { get; set; }
        public string ContactPhone { get; set; }
        public string BranchAddress { get; set; }
        public string BranchDescription { get; set; }
        public string SerialNo { get; set; }
        public string OrganNo { get; set; }
        public int SynStatus { get; set; }
    }

    public class CustBranchInfo
    {
        /// <summary>
        /// Pairs a merchant with one of its stores.
        /// </summary>
        public CustInfo CustInfo { get; set; }
        public BranchInfo BranchInfo { get; set; }
    }

    /// <summary>
    /// api/base/ClientSync/SetCustBranchInfo 的返回
    /// </summary>
    public class SetCustBranchInfoRes
    {
        public bool ResVal { get; set; }
        public int CustId { get; set; }
        public string Token { get; set; }
    }
}
