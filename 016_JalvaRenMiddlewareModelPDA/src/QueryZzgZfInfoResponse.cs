namespace JalvaRen.Middleware.Model.PDA
{
    public class QueryZzgZfInfoResponse
    {
        /// <summary>
        /// 专卖店客户CustId
        /// </summary>
        public int CustId { get; set; }

        /// <summary>
        /// 专卖店客户门店编号
        /// </summary>
        public string BranchId { get; set; }

        /// <summary>
        /// 专卖店门店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 专卖店类型：普通（elite）、至尊（supreme）、副至尊（vice supreme）
        /// </summary>
        public string BranchType { get; set; }

        //记录门店类型支付信息表Id
        public string PayId { set; get; }

        /// <summary>
        /// 门店状态：true:正常，false：关闭
        /// </summary>
        public bool Status { get; set; }
    }
}
