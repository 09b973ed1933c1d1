namespace JalvaRen.Middleware.REST.Util
{
    /// <summary>
    /// 方法名字
    /// </summary>
    public class YunShangApi
    {
        /// <summary>
        /// 修改状态
        /// </summary>
        public static readonly string UPDATESTATUS = "UpdateStatus";

        /// <summary>
        /// 修改销售单状态
        /// </summary>
        public static readonly string UPDATESALEORDERSTATUS = "UpdateSaleOrderStatus";

        /// <summary>
        /// 权限认证
        /// </summary>
        public static readonly string AUTHORITYVERIFICATION = "AuthorityVerification";

        /// <summary>
        /// 登记终端
        /// </summary>
        public static readonly string REGISTEQUIPMENT = "RegistEquipment";

        /// <summary>
        /// 得到通信口令
        /// </summary>
        public static readonly string GETACCESSTOKEN = "GetAccessToken";

        /// <summary>
        /// 得到收款账户
        /// </summary>
        public static readonly string GETPAYACCOUNT = "GetPayAccount";

        /// <summary>
        /// 得到自助购收款账户
        /// </summary>
        public static readonly string GETPAYACCOUNTSELFBUY = "GetPayAccountSelfBuy";

        /// <summary>
        /// 根据二维码扫描枪的支付码直接交易
        /// </summary>
        public static readonly string PAYACCOUNTANDLOGOSELFBUY = "PayAccountAndLogoSelfBuy";

        /// <summary>
        /// 获得销售单详情及支付记录信息
        /// </summary>
        public static readonly string GETORDERINFOANDPAYINFO = "GetOrderInfoAndPayInfo";

        /// <summary>
        /// Unlike the other entries, this field is named in PascalCase. Its value is still the
        /// operation name string.
        /// </summary>
        public static readonly string UpdateJDSaleOrder = "UpdateJDSaleOrder";


        /// <summary>
        /// 解除绑定
        /// </summary>
        public static readonly string UNBIND = "Unbind";

        /// <summary>
        /// 得到app用户列表
        /// </summary>
        public static readonly string GETAPPUSERLIST = "GetAppUserList";

        /// <summary>
        /// 插入或更新app当前的版本号
        /// </summary>
        public static readonly string INSERTORUPDATEMIDDLEWAREREALVERSION = "InsertOrUpdateMiddlewareRealVersion";

        /// <summary>
        ///得到当前app最新版本状态
        /// </summary>
        public static readonly string GETAPPVERSIONSTATUS = "GetAppVersionStatus";

        /// <summary>
        /// 用户离线
        /// </summary>
        public static readonly string USEROFFLINE = "UserOffline";

        /// <summary>
        /// 得到当前在线用户列表
        /// </summary>
        public static readonly string GETONLINEUSERLIST = "GetOnlineUserList";

        /// <summary>
        /// 强制用户离线
        /// </summary>
        public static readonly string FORCEUSEROFFLINE = "ForceUserOffline";

        /// <summary>
        /// 客户兼容分公司
        /// </summary>
        public static readonly string CUSTBRANCHUPCOMPATIBLE = "CustBranchUpCompatible";

        /// <summary>
        /// 分公司查询
        /// </summary>
        public static readonly string GETBRANCH = "GetBranch";

        /// <summary>
        /// 分公司信息列表
        /// </summary>
        public static readonly string GETBRANCHINFOLIST = "GetBranchInfoList";

        /// <summary>
        /// 二维码扫描枪支付码支付
        /// </summary>
        public static readonly string GETPAYACCOUNTCODE = "GetPayAccountCode";

        /// <summary>
        /// 用户登录
        /// </summary>
        public static readonly string USERLOGIN = "UserLogin";

        /// <summary>
        /// 获得分店二维码
        /// </summary>
        public static readonly string GETPRINTSETTINGSELFBUY = "GetPrintSettingSelfBuy";

        /// <summary>
        /// 自售机读取sqlite
        /// </summary>
        public static readonly string GETCUSTIMGSETTING = "GetCustImgSetting";

        /// <summary>
        /// 扫描设置
        /// </summary>
        public static readonly string GETPRINTSETTINGSCANQRBUY = "GetPrintSettingScanQRBuy";

        /// <summary>
        /// 零售开单设置
        /// </summary>
        public static readonly string GETPRINTSETTINGLINGSHOUKAIDAN = "GetPrintSettingLingShouKaiDan";

        /// <summary>
        /// 获取分部密码
        /// </summary>
        public static readonly string GETSECTORANDPWD = "GetSectorAndPwd";

        /// <summary>
        /// 根据ERP的APPKEY自动管理码绑定云商配置信息
        /// </summary>
        public static readonly string BINDMANAGEINFOFORERPSTARTUP = "BindManageInfoForErpStartUp";

        /// <summary>
        /// 获得附件列表
        /// </summary>
        public static readonly string GETATTACHMENTLIST = "GetAttachmentList";

        /// <summary>
        /// 获得附件详情
        /// </summary>
        public static readonly string GETATTACHMENTDETAIL = "GetAttachmentDetail";

        /// <summary>
        /// 删除附件
        /// </summary>
        public static readonly string DELETEATTACHMENT = "DeleteAttachment";

        /// <summary>
        /// 文件编辑
        /// </summary>
        public static readonly string EDITATTACHMENT = "EditAttachment";


        /// <summary>
        /// 检查授权状态
        /// </summary>
        public static readonly string CHECKGRANTSTATE = "CheckGrantState";

        /// <summary>
        /// 根据条码单号获取销售信息
        /// </summary>
        public static readonly string GETBARCODEINFO = "GetBarcodeInfo";

        /// <summary>
        /// XQ支付方式
        /// </summary>
        public static readonly string GETXQPAYINFO = "GetXQPayInfo";

        /// <summary>
        /// 暂时走云商服务的接口
        /// </summary>
        public static readonly string GetEncryptStr = "GetEncryptStr";

        /// <summary>
        /// 总店自己写入配送单库表
        /// </summary>
        public static readonly string WPTDI = "UdateOrderToPF";
        /// <summary>
        /// 卷盘盘点 删除盘点单
        /// </summary>
        public static readonly string DELETESTOCKTAKING = "DeleteStocktaking";
        /// <summary>
        /// 快捷盘点 删除盘点单
        /// </summary>
        public static readonly string DELETEFASTSTOCKTAKING = "DeleteFastStocktaking";


    }
}
