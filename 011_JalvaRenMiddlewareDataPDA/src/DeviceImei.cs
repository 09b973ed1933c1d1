/*
 * Asks the cloud service for a device's machine code and for self-service device setup data. Each
 * request calls its action through a private BaseHttpRequest subclass, keyed by the local ShopKey.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 按设备IMEI向云端取(必要时登记)该设备的机器编码；门店由本机的ShopKey指定
    /// </summary>
    public class DeviceImei
    {
        public ReturnModel<Model.PDA.DeviceImei> GetMachineCode(DeviceInfoRequest req)
        {
            // Any missing link in the configuration chain yields a null key, which the base class
            // turns into "".
            string shopKey = SystemSetConfigHelper.Current?.SystemSetModel?.ShopInfo?.ShopKey;
            return new GetMachineCodeRequest(shopKey).GetBossData2<DeviceInfoRequest, Model.PDA.DeviceImei>(req);
        }

        /// <summary>
        /// 自助购设备的基础信息(门店、商户号等)；云端无结果时为null
        /// </summary>
        public SelfBuyBasicNecessaryInfoResponse GetMachineCode2(SelfBuyBasicNecessaryInfoRequest req)
        {
            string shopKey = SystemSetConfigHelper.Current?.SystemSetModel?.ShopInfo?.ShopKey;
            // Only Data is returned, so a failed call and a call with no data both give null, and
            // the failure message is dropped.
            return new GetMachineCodeRequest(shopKey, "GetSelfBuyBasicNecessaryInfo").GetBossData2<SelfBuyBasicNecessaryInfoRequest, SelfBuyBasicNecessaryInfoResponse>(req)?.Data;
        }

        /// <summary>
        /// Action defaults to "GetMachineCode", because the base default would otherwise use this
        /// nested class's own name.
        /// </summary>
        private class GetMachineCodeRequest : BaseHttpRequest
        {
            private readonly string _action;

            public GetMachineCodeRequest(string branchKey, string action = "GetMachineCode") : base(branchKey)
            {
                _action = action;
            }

            protected override string Action
            {
                get { return _action; }
            }
        }
    }
}
