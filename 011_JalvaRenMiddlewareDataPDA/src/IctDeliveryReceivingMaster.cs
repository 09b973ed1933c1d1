/*
 * Inserts the delivery receiving master row and later runs pda_pr_insert_delivery_receiving for
 * its sheet_no. The master and its detail rows need inserting before Process is called.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 配送收货单主表
    /// </summary>
    public class IctDeliveryReceivingMaster : SuperDAl
    {
        /// <summary>
        /// 审核：过程 pda_pr_insert_delivery_receiving 读取已写入的主表与明细并生成正式单据
        /// </summary>
        public ReturnModel<string> Process(string sheet_no)
        {
            return PdaSql.ProcessSheet("pda_pr_insert_delivery_receiving", sheet_no);
        }
        public ReturnModel<string> Insert(IctDeliveryReceivingMasterRequest req)
        {
            return PdaSql.InsertRequest(null, "ic_t_delivery_receiving_master", req);
        }
    }
}
