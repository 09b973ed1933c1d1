using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// Holds only customer id and device type, both ints, so each defaults to zero when absent from
    /// the JSON.
    /// </summary>
    public class UserOnlineStatusRequest1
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
        /// 签名
        /// </summary>
        public string sig { get; set; }
    }
}
