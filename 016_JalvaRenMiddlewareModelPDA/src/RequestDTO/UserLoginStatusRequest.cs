using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// Login status check; carries no token or signature, only ids, device type and the phone IMEI.
    /// </summary>
    public class UserLoginStatusRequest
    {
        /// <summary>
        /// 客戶id
        /// </summary>
        public int custid { get; set; }

        /// <summary>
        /// 设备类型.1微商城,2收银pos,3 pda,4 云pos,5自助机,6云pda，7 ipad终端,8嵌入式终端
        /// </summary>
        public int producttype { get; set; }

        /// <summary>
        /// 用户编码
        /// </summary>
        public string userno { get; set; }

       

        /// <summary>
        /// 手机imei
        /// </summary>
        public string imei { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string sig { get; set; }
    }
}
