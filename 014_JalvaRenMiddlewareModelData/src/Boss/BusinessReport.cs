using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 营业情况report
    /// </summary>
    public class BusinessReport
    {
        /// <summary>
        ///   销售金额
        /// </summary>
        public decimal SaleAmt { get; set; }
        /// <summary>
        ///   堂食金额
        /// </summary>
        public decimal SaleAmtInStore { get; set; }
        /// <summary>
        ///   外卖金额
        /// </summary>
        public decimal SaleAmtOutSale { get; set; }
        /// <summary>
        ///   餐费
        /// </summary>
        public decimal TableAmt { get; set; }
        /// <summary>
        ///   应收金额
        /// </summary>
        public decimal OughtAmt { get; set; }
        /// <summary>
        ///   实收金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        ///   堂食金额
        /// </summary>
        public decimal PayAmtInStore { get; set; }
        /// <summary>
        ///   外卖金额
        /// </summary>
        public decimal PayAmtOutSale { get; set; }
        /// <summary>
        ///   现金
        /// </summary>
        public decimal PayAmtActual { get; set; }
        /// <summary>
        ///   非现金
        /// </summary>
        public decimal PayAmtVirtual { get; set; }
        /// <summary>
        ///   折扣金额
        /// </summary>
        public decimal DisAmt { get; set; }
        /// <summary>
        ///   抹零金额
        /// </summary>
        public decimal RoundAmt { get; set; }
        /// <summary>
        ///   赠送金额
        /// </summary>
        public decimal EraseAmt { get; set; }
        /// <summary>
        ///   服务费
        /// </summary>
        public decimal ServiceFee { get; set; }
        /// <summary>
        ///   堂食账单数
        /// </summary>
        public int EatInStoreBills { get; set; }
        /// <summary>
        ///   外卖账单数
        /// </summary>
        public int OutSaleBills { get; set; }
        /// <summary>
        ///   来客数
        /// </summary>
        public int GuestNum { get; set; }
        /// <summary>
        ///   账单数
        /// </summary>
        public int BillCount { get; set; }
        /// <summary>
        ///   台次
        /// </summary>
        public int TableCount { get; set; }

        /// <summary>
        ///  营业日期
        /// </summary>
        public DateTime BusinessDate { get; set; }
    }
}
