namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 门店验客 Model
    /// </summary>
    public class custbranchmac
    {
        /// <summary>
        /// 企业标识
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchId { get; set; }
        /// <summary>
        /// 绑定MAC
        /// </summary>
        public string MacAddress { get; set; }
        /// <summary>
        /// MAC别名
        /// </summary>
        public string MacName { get; set; }
        /// <summary>
        /// 机器ID
        /// </summary>
        public string SerialNo { get; set; }
    }
}
