/*
 * Writes the request unchanged as one payment row: the constructor keeps req in PayInfo, and
 * InsertPayInfo passes it to InsertPay with the caller's transaction.
 */
using System.Data.Common;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace JalvaRen.Middleware.Data.PDA.PayStrategy
{
    /// <summary>
    /// 默认处理策略
    /// </summary>
    public class DefaultPayStrategy : AbstractPayStrategy
    {
        public DefaultPayStrategy(PosTPayssDetailRequest req)
        {
            PayInfo = req;
        }

        public override void InsertPayInfo(DbTransaction trans)
        {
            base.InsertPay(trans, PayInfo);
        }
    }
}
