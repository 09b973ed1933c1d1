namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 请求查询赠品设置请求对象
    /// </summary>
    public class QueryBagsiteminfoRequest
    {
        /// <summary>
        /// cust id
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 营业点编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 请求条数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 请求页数
        /// </summary>
        public int PageNum { get; set; }
    }
}
