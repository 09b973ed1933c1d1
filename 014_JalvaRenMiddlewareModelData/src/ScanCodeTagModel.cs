namespace JalvaRen.Middleware.Model.Data
{
    /// <summary>
    /// 扫码下载窗体的参数：收银机设置和会员号
    /// </summary>
    public class ScanCodeTagModel
    {
        /// <summary>
        /// 收银机设置
        /// </summary>
        public posinfo PosInfo { get; set; }

        /// <summary>
        /// 会员号
        /// </summary>
        public string VipNo { get; set; }
    }
}
