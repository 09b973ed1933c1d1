namespace JalvaRen.Middleware.Common.Component.Common.Model
{
    /// <summary>
    /// TCP推送指令名称(按名称解析)
    /// </summary>
    public enum TcpCmommandEnum
    {
        /// <summary>登录</summary>
        Login,
        /// <summary>扫码购</summary>
        ScanBuy,
        /// <summary>支付结果</summary>
        PayResult,
        /// <summary>发送数据包</summary>
        SendPacket,
        /// <summary>通知</summary>
        Notice,
        /// <summary>执行更新脚本</summary>
        UpdateSql,
        /// <summary>升级</summary>
        Upgrade,
        /// <summary>启动采集</summary>
        Collect,
        /// <summary>收付款数据上传</summary>
        IncomeAndPayMoneyDataUpload,
        /// <summary>收付款门店数据上传</summary>
        IncomeAndPayMoneyStoreUpload,
        /// <summary>财务凭证上传</summary>
        FinanceDataTask
    }
}
