namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// Values are fixed numbers that may be stored or sent; do not renumber them. None is -1, so
    /// default(EnumFuncType) is 0, which is BossAppId, not None.
    /// </summary>
    public enum EnumFuncType
    {
        None = -1,

        /// <summary>
        /// 模拟经营
        /// </summary>
        BossAppId = 0,

        /// <summary>
        /// 微点菜
        /// </summary>
        OrderFormWeixinAppId = 1,

        /// <summary>
        /// app点菜
        /// </summary>
        OrderFormAppAppId = 2,

        /// <summary>
        /// 供应商协同
        /// </summary>
        SUPPLYAPPID = 3,

        /// <summary>
        /// 微商城
        /// </summary>
        SelfShopAppId = 4,

        /// <summary>
        /// 指尖购
        /// </summary>
        ZzgAppId = 5,

        /// <summary>
        /// 金融贷款
        /// </summary>
        LoanAppId = 6,

        /// <summary>
        /// 餐厅大屏
        /// </summary>
        ScreenAppId = 7,

        /// <summary>
        /// 数据魔方
        /// </summary>
        DatacubeAppId = 8,

        /// <summary>
        /// 主界面按授权功能建菜单与检查项时用到的功能(UI.Control UcMain)；编号未与云端核对
        /// </summary>
        云供应链V1_0 = 9,
        点无通V1_0 = 10,
        动态库自助打印 = 11,
        配置式自助打印 = 12,
        自主系统 = 13,
        云供应链V2_8 = 14,
        参数式自助打印 = 15,
    }

    /// <summary>
    /// 更新返回结果
    /// </summary>
    public enum UpdateRes
    {
        /// <summary>
        /// Exists is -1 here but 0 in InsertRes, so results from different enums must not be
        /// compared as plain ints.
        /// </summary>
        Exists = -1,
        NotExists = 0,
        Success = 1
    }

    /// <summary>
    /// 删除返回结果
    /// </summary>
    public enum DeleteRes
    {
        /// <summary>
        /// No failure code besides NotExists.
        /// </summary>
        NotExists = 0,
        Success = 1,
    }

    /// <summary>
    /// 插入返回结果
    /// </summary>
    public enum InsertRes
    {
        /// <summary>
        /// Exists is 0, which is also default(InsertRes).
        /// </summary>
        Exists = 0,
        Success = 1
    }
}
