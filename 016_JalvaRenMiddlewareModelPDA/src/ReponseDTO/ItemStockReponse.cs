using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    /// <summary>
    /// Quantities and price are strings except order_qty, a decimal that defaults to zero when
    /// absent.
    /// </summary>
    public class ItemStockReponse
    {
        /// <summary>
        /// 物料编码
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 仓库库存数量
        /// </summary>
        public string stock_qty { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 次要部门代码
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 门店单位
        /// </summary>
        public string unit_no { get; set; }
        /// <summary>
        /// 零售价
        /// </summary>
        public string sale_price { get; set; }

        /// <summary>
        /// 价位一库存数量
        /// </summary>
        public string kp_stock_qty { get; set; }
        /// <summary>
        /// 订货数量
        /// </summary>
        public decimal order_qty { get; set; }
    }
}
