namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 云端 ClientSync/SetCustBranchInfo 的应答：ResVal 为是否登记成功，CustId/Token 为分配的客户号与令牌
    /// </summary>
    public class SetCustBranchInfoRes
    {
        public bool ResVal { get; set; }

        public int CustId { get; set; }

        public string Token { get; set; }
    }
}
