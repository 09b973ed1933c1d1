namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Takes a user offline. Unlike elsewhere, CustId is an int here.
    /// </summary>
    public class UserOfflineReq : BaseReq
    {
        /// <summary>
        /// 授权车队ID
        /// </summary>
        public int CustId { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public int ProductType { get; set; }

        /// <summary>
        /// 用户号
        /// </summary>
        public string UserNo { get; set; }

        /// <summary>
        /// 设备IMEI
        /// </summary>
        public string Imei { get; set; }
    }
}
