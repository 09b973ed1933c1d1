namespace JalvaRen.Middleware.Common.Imp.Sys
{
    /// <summary>
    /// 系统转换辅助类,便于Id内部对应
    /// </summary>
    public class SystemTurnIdHelper
    {
        #region 联动ID

        /// <summary>
        /// 系统设置界面，基础数据设置后绑定下拉框刷新，将联动EndTabId设置此值；
        /// </summary>
        public static readonly string SystemInfoSetByDealerSetId = "SystemInfoSetByDealerSetId";

        /// <summary>
        /// 系统设置界面，用户token设置后绑定下拉框刷新，将联动EndTabId设置此值；
        /// </summary>
        public static readonly string SystemInfoSetByTokenSetId = "SystemInfoSetByTokenSetId";

        /// <summary>
        /// 系统设置界面中完成设置的按妞，联动EndTabId设置的ID值
        /// </summary>
        public static readonly string SystemSetByFinishId = "SystemSetByFinishId";

        /// <summary>
        /// 系统设置界面中关闭程序的按钮，联动EndTabId设置的ID值
        /// </summary>
        public static readonly string SystemSetByClose = "SystemSetByClose";

        /// <summary>
        /// 门店资料窗体中保存按钮关联的FormItrem的Id
        /// </summary>
        public static readonly string AccountInfoAddFinish = "AccountInfoAddFinish";

        /// <summary>
        /// 门店资料窗体中依据管理员帐户名获取资料完成后，更新相关信息
        /// </summary>
        public static readonly string AccountInfoUpdateFinish = "AccountInfoUpdateFinish";

        /// <summary>
        /// 门店资料窗体中，修改了二维码相关信息后更新界面
        /// </summary>
        public static readonly string ShopInfoPartUpdateFinish = "ShopInfoPartUpdateFinish";

        /// <summary>
        /// 门店资料查询调用后，查询结果显示IdyncSelectedCount＞0
        /// </summary>
        public static readonly string ShopInfoOnQuery = "ShopInfoOnQuery";

        /// <summary>
        ///管理菜单后台tabControl选择状态改变，数据更新
        /// </summary>
        public static readonly string CloudSupplyChainTabItemSelected_Manage = "CloudSupplyChainTabItemSelected_Manage";

        /// <summary>
        ///管理菜单后台Admintab选择状态改变,数据更新
        /// </summary>
        public static readonly string CloudSupplyChainTabItemSelected_Admin = "CloudSupplyChainTabItemSelected_Admin";

        /// <summary>
        ///管理菜单后台tabControl选择状态改变，Buyertab选择状态改变，数据更新
        /// </summary>
        public static readonly string CloudSupplyChainTabItemSelected_Buyer = "CloudSupplyChainTabItemSelected_Buyer";

        /// <summary>
        /// 程序启动是否完成Wcf双工验证
        /// </summary>
        public static readonly string WcfCheckDuplexFinish = "WcfCheckDuplexFinish";

        #endregion
    }
}
