namespace JalvaRen.Middleware.Update.Upgrade
{
    /// <summary>
    /// Payload of CheckVersion. CommUpgrade maps UpgradeType 0, 1 and 2 to ChoiceUpgrade,
    /// ForceUpgrade and SilenceUpgrage; other values return the instance created last.
    /// </summary>
    public class CheckVesionRes
    {
        /// <summary>
        /// 是否需要升级
        /// </summary>
        public bool IsNeedUpgrade { get; set; }
        /// <summary>
        /// 版本编码
        /// </summary>
        public string VersionCode { get; set; }
        /// <summary>
        /// 版本名称
        /// </summary>
        public string VersionName { get; set; }
        /// <summary>
        /// 版本备注
        /// </summary>
        public string VersionRemark { get; set; }
        /// <summary>
        /// 下载Url路径
        /// </summary>
        public string DownLoadUrl { get; set; }
        /// <summary>
        /// 升级类型(0=手动升级、1=强制、2=静默)
        /// </summary>
        public int UpgradeType { get; set; }
    }
}
