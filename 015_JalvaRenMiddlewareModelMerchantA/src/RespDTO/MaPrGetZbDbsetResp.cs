namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    ///  获取总部数据库提供会员接口 响应对象  用于总部地址以及对应的数据库的链接
    /// </summary>
    public class MaPrGetZbDbsetResp
    {
        /// <summary>
        /// pos_vip_HQ00
        /// </summary>
        public string pos_vip_HQ00 { get; set; }

        /// <summary>
        /// posvip_hqdb
        /// </summary>
        public string posvip_hqdb { get; set; }

        /// <summary>
        /// posvip_hqip
        /// </summary>
        public string posvip_hqip { get; set; }

        /// <summary>
        /// posvip_hqport
        /// </summary>
        public string posvip_hqport { get; set; }
    }
}
