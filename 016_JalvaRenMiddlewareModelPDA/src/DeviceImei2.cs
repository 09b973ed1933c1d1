namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 设备对象
    /// </summary>
    public class DeviceImei2
    {
        /// <summary>
        /// 营业点编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        public int CustId { get; set; }

        /// <summary>
        /// PDA中存储的产品编号
        /// </summary>
        public string ProductCodeForPDA { get; set; }

        /// <summary>
        /// Payment merchant ID bound to the device.
        /// </summary>
        public string MchId { get; set; }

        /// <summary>
        /// POS number bound to the device.
        /// </summary>
        public string PosId { get; set; }

        public string BranchName { get; set; }
    }
}
