namespace JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.RespDTO
{
    /// <summary>
    /// Has no properties; the region below only records the former reply fields.
    /// </summary>
    public class AppVersionStatusResp
    {
        #region 返回内容 原版为：
        /*
        {
            "AppVersion": "1.01",
            "IntervalTime": null,
            "RefreshTime": null,
            "TimeoutTime": null,
            "UpgradeType": 1,
            "Msg": "更新小管家的版本功能优化，1.升级门店库存显示，数据更准确",
            "ServerTime": null,
            "ResultState": "1",
            "ErrorMsg": null,
            "ObligateField1": "(此接口请求路径已经更改，类实体已经更改，原版有废弃内容)",
            "ObligateField2": null
        }
         */
        #endregion
    }
}
