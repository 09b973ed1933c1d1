using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    /// <summary>
    /// 门店订单提交返回值1
    /// </summary>
    public class OrderResultResponse
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 小程序使用返回商城小票号
        /// </summary>
        public string apptoxiangqianorderno { get; set; }

        /// <summary>
        /// 0 交易成功 1 交易失败 2 单据正常 有条码物料异常
        /// </summary>
        public string flow_no { get; set; }
        /// <summary>
        /// 会员卡   仅几折收银会员返回卡号
        /// </summary>
        public string vip_no { set; get; }
        /// <summary>
        /// 返回本单积分
        /// </summary>
        public string new_jf { set; get; }
        /// <summary>
        /// 会员账户积分
        /// </summary>
        public string total_jf { set; get; }
        /// <summary>
        /// 9是异常
        /// </summary>
        public string ret { get; set; }

        /// <summary>
        /// 异常信息
        /// </summary>
        public string msg { get; set; }
    }
}
