/*
 * Holds a pick-up sale as a master row, detail lines and payments, each beside the ret and msg
 * strings of the procedure that produced that part. The three classes differ only in how much they
 * carry: SsPrPickSale holds one payment, SsPrPickSale2 holds a list of payments, and SaleMaster
 * holds only the master part with its ret and msg.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 提货销售单：表头、明细、一条付款，及各自的存储过程返回值
    /// </summary>
    public class SsPrPickSale
    {
        public SsPrPickSaleMaster salemaster { get; set; }
        public string salemaster_ret { get; set; }
        public string salemaster_msg { get; set; }
        public List<SsPrPickSaleDetail> saledetail { get; set; }
        public string saledetail_ret { get; set; }
        public string saledetail_msg { get; set; }
        /// <summary>
        /// This is a single payment object, not a list; SsPrPickSale2 is the shape to use when a
        /// sale has several payments.
        /// </summary>
        public SsPrPickPayDetail paydetail { get; set; }
        public string paydetail_ret { get; set; }
        public string paydetail_msg { get; set; }
    }

    /// <summary>
    /// 同 SsPrPickSale，付款明细为全部付款行
    /// </summary>
    public class SsPrPickSale2
    {
        public SsPrPickSaleMaster salemaster { get; set; }
        public string salemaster_ret { get; set; }
        public string salemaster_msg { get; set; }
        public List<SsPrPickSaleDetail> saledetail { get; set; }
        public string saledetail_ret { get; set; }
        public string saledetail_msg { get; set; }
        public List<SsPrPickPayDetail> paydetail { get; set; }
        public string paydetail_ret { get; set; }
        public string paydetail_msg { get; set; }
    }

    /// <summary>
    /// 销售单表头及存储过程返回值
    /// </summary>
    public class SaleMaster
    {
        public SsPrPickSaleMaster salemaster { get; set; }
        public string salemaster_ret { get; set; }
        public string salemaster_msg { get; set; }
    }
}
