namespace JalvaRen.Middleware.REST.Util.Enum
{
    /// <summary>
    /// ReturnModelNoData 包装状态
    /// </summary>
    public enum ReturnEnum
    {
        /// <summary>
        ///fail
        ///公共的1.token不能为空
        /// </summary>
        AccessTokenIsNull = -1,

        /// <summary>
        ///fail
        ///登录时的1.用户或密码错误
        /// </summary>
        WrongUserPwd = -2,
        /// <summary>
        ///fail
        /// 登录时的2,登录时的用户不存在停用
        /// </summary>
        UserIsStopUsed = -3,
        /// <summary>
        ///fail
        ///权限认证时的1.没有权限，认证失败
        /// </summary>
        AuthFail = -4,
        /// <summary>
        ///fail
        ///设备的1.登记未登记
        /// </summary>
        EquiNotRegist = -5,

        /// <summary>
        ///fail
        ///后台配置-基本设置的1.客户编号不存在
        /// </summary>
        NoExistCustId = -6,
        /// <summary>
        ///fail
        ///后台配置-基本设置的1.验证url的时候，客户编号或CustTel不存在
        /// </summary>
        OffLineNoExistCust = -7,
        /// <summary>
        ///fail
        ///token过期
        /// </summary>
        UserUnLongIn = -8,
        /// <summary>
        ///fail
        ///抛异常
        /// </summary>
        ThrowException = -9,
        /// <summary>
        /// 令牌过期
        /// </summary>
        TokenExpired = -10,
        /// <summary>
        /// 返回空记录
        /// </summary>
        ReturnEmptyRecord = -11,
        /// <summary>
        /// 服务端不存在的信息
        /// </summary>
        ServerSildeUserInfoNoExist = -12,
        /// <summary>
        /// 状态，取消绑定成功
        /// </summary>
        ServerSildeUserInfoUnBindSuccess = -13,

        /// <summary>
        /// 状态，取消绑定失败
        /// </summary>
        ServerSildeUserInfoUnBindFail = -14,

        /// <summary>
        /// 鉴权通过
        /// </summary>
        AuthSucess = -15,
        /// <summary>
        /// 因为业务原因某个sql没有执行成功,但是不是异常
        /// </summary>
        SQLServerStoreLogicError = -16,

        /// <summary>
        /// 当前app版本匹配成功
        /// </summary>
        CurrentAppVersionMatchSuccess = -17,
        /// <summary>
        /// 当前app版本在服务器不存在
        /// </summary>
        CurrentAppVersionNotEisitInServer = -18,
        /// <summary>
        /// 当前助手版本还没有和ERP进行匹配授权,请联系维护人员
        /// </summary>
        CurrentZhushouVersionDotRegistedInServer = -19,
        /// <summary>
        /// 当前助手版本对应授权的最小支持云商app的版本，大于当前app使用的大于助手授权版本最大支持的云商app版本
        /// </summary>
        CurrentAppVersionUsingZhuShouVersionSmallerThanServerMinVersion = -20,
        /// <summary>
        /// 当前助手版本对应授权的最小支持云商app的版本，大于当前app使用的大于助手授权版本最大支持的云商app版本
        /// </summary>
        CurrentAppVersionUsingZhuShouVersionBiggerThanServerMaxVersion = -21,

        /// <summary>
        /// 当前登录用户已经在和当前设备不同设备登记过的,什么状态是在线就不给登录，不在线才给登录
        /// </summary>
        CurrentUserIdIsLoginingInSomeDevice = -22,

        /// <summary>
        /// 在线表示，当前登录的用户在线并且设备号和登录的设备号对不上，表示在其它设备已经登录了，就不准在这里登录
        /// 在线表示，当前登录的用户在线,是在线只给登录
        /// </summary>
        CurrentUserIdIsStopUseInThisDevice = -23,
        /// <summary>
        /// 表示记录有值
        /// </summary>
        IsNotNUll = -25,
        /// <summary>
        /// 表示没有权限
        /// </summary>
        HasNoPoint = -26,
        /// <summary>
        /// 表示超时
        /// </summary>
        HasTimeOut = -27,
        /// <summary>
        /// 表示没有权限
        /// </summary>
        HasNoGrant = -28,


        /// <summary>
        ///成功
        /// </summary>
        Success = -100,

        // 调用方使用的同义名称(与上面的值相同)
        /// <summary>
        /// 成功，同Success
        /// </summary>
        SUCCESS = Success,
        /// <summary>
        /// 返回记录为空，同ReturnEmptyRecord
        /// </summary>
        FW2_NOT_FOUND = ReturnEmptyRecord,
        /// <summary>
        /// 返回记录为空，同ReturnEmptyRecord
        /// </summary>
        DB_RESULT_NULL = ReturnEmptyRecord,
        /// <summary>
        /// 没有数据，同ReturnEmptyRecord
        /// </summary>
        emNodata = ReturnEmptyRecord,
        /// <summary>
        /// 没有记录，同ReturnEmptyRecord
        /// </summary>
        NoRecordError = ReturnEmptyRecord,
        /// <summary>
        /// 超时，同HasTimeOut
        /// </summary>
        timeOut = HasTimeOut,
        /// <summary>
        /// 业务失败，同SQLServerStoreLogicError
        /// </summary>
        ERROR_BUSISESS = SQLServerStoreLogicError,
        /// <summary>
        /// 业务失败且没有结果(如会员卡支付提交未得到结果)
        /// </summary>
        ERROR_BUSISESS_noReuslt = -31


    }
}
