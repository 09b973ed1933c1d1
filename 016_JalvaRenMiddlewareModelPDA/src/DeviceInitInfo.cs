/*
 * Device setup values held as plain auto-properties; PosId is an int and the rest are strings
 * defaulting to null.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    public class DeviceInitInfo
    {
        public string BranchNo { get; set; }//门店编码
        public string CustId { get; set; }//终端秘钥
        public string ProductCodeForPDA { get; set; }
        public string MchId { get; set; }//微信/支付宝商户秘钥
        public int PosId { get; set; }//设备号
        public string BranchName { get; set; }//门店名称
    }
}
