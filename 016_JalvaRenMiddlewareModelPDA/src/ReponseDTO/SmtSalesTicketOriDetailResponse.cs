using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    /// <summary>
    /// Prices, quantities and amounts are decimals that default to zero. old_flowId is a string,
    /// although flow_id is a decimal.
    /// </summary>
    public class SmtSalesTicketOriDetailResponse
    {

        /// <summary>
        /// Int 流水號
        /// </summary>
        public virtual decimal flow_id
        {
            // Line flow number; a decimal, so an unset value is zero.
            get;
            set;
        }
        /// <summary>
        /// 销售单号
        /// </summary>
        public virtual string sheet_no
        { get; set; }
        /// <summary>
        /// 物料号
        /// </summary>
        public virtual string item_no
        { get; set; }
        /// <summary>
        /// 次要部门
        /// </summary>
        public virtual string item_subno
        { get; set; }
        /// <summary>
        /// 门店单位
        /// </summary>
        public virtual string unit_no
        { get; set; }
        /// <summary>
        /// 换算率
        /// </summary>
        public virtual decimal unit_factor
        { get; set; }

        /// <summary>
        /// 原售价
        /// </summary>
        public virtual decimal original_price
        { get; set; }

        /// <summary>
        /// 原数量
        /// </summary>
        public virtual decimal original_qty
        { get; set; }

        /// <summary>
        /// 实售价
        /// </summary>
        public virtual decimal actual_price
        { get; set; }

        /// <summary>
        /// 实售数量
        /// </summary>
        public virtual decimal actual_qty
        { get; set; }

        /// <summary>
        /// 实售分店小计金额
        /// </summary>
        public virtual decimal sub_amt
        { get; set; }

        /// <summary>
        /// 退货的时候保留原来的明细Id
        /// </summary>
        public virtual string old_flowId
        {
            // Keeps the original detail id on returns; it is null when not set.
            set;
            get;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual decimal qty { get; set; }
    }
}
