/*
 * Writes the request unchanged as a single row in pos_t_payss_detail_bak: the constructor stores
 * req in PayInfo, and InsertPayInfo hands it straight to InsertPay together with the caller's
 * transaction.
 */
using System.Data.Common;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Data.PDA.PayStrategy
{
    /// <summary>
    /// 默认处理策略
    /// </summary>
    public class DefaultPayStrategyBak : AbstractPayStrategyBak
    {
        /// <summary>
        /// 默认处理策略
        /// </summary>
        public DefaultPayStrategyBak(PosTPayssDetailRequest req)
        {
            PayInfo = req;
        }


        /// <summary>
        /// 写入支付信息
        /// </summary>
        public override void InsertPayInfo(DbTransaction trans)
        {
            base.InsertPay(trans, PayInfo);
        }
    }
}
