using JalvaRen.Middleware.Business.Data.Interface;

namespace JalvaRen.Middleware.Update.Upgrade.Upgrade
{
    /// <summary>
    /// 启动时更新的参数
    /// </summary>
    public class UpdateConfigParm
    {
        /// <summary>
        /// 程序升级(关闭升级时为null，不做程序升级)
        /// </summary>
        public IUpgrade UpgradeObj { get; set; }

        /// <summary>
        /// 弹窗方式的更新(程序升级之后执行)
        /// </summary>
        public IUpgrade UpgradeObjPopWin { get; set; }
    }
}
