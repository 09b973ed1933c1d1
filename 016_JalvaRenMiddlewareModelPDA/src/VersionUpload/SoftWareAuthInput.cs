namespace JalvaRen.Middleware.Model.PDA.VersionUpload
{
    /// <summary>
    /// 软件授权（日活）上传参数
    /// </summary>
    public class SoftWareAuthInput
    {
        /// <summary>
        /// 商户编号
        /// </summary>
        public int CustId { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 门店类型
        /// </summary>
        public string BranchType { get; set; }

        /// <summary>
        /// 中间件版本
        /// </summary>
        public string MiddlewareVersion { get; set; }

        /// <summary>
        /// 上传日期 yyyy-MM-dd
        /// </summary>
        public string CurrDate { get; set; }

        /// <summary>
        /// 授权表中的客户号（或加密狗号/序列号）
        /// </summary>
        public string OssCustId { get; set; }

        /// <summary>
        /// 客户号来源：0 授权表，1 系统参数
        /// </summary>
        public string custTypeId { get; set; }
    }
}
