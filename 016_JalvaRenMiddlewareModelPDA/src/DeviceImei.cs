namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 设备对象
    /// </summary>
    public class DeviceImei
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public int DeviceId { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string IMEI { get; set; }

        /// <summary>
        /// 营业点编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public string CustId { get; set; }

        /// <summary>
        /// 绑定产品编号
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// PDA中存储的产品编号
        /// </summary>
        public string ProductCodeForPDA { get; set; }

        /// <summary>
        /// 标志位：1
        /// </summary>
        public string Flag { get { return "1"; } }

        /// <summary>
        /// productId
        /// </summary>
        public string productIdExt { get; set; }

    }
}
