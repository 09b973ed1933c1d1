using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// yrk云单入参
    /// </summary>
    public class CYCloudOrderModel
    {
        /// <summary>
        /// 单据类型 （1外卖单 2线下宴会单 3外卖宴会单 4线上单）
        /// </summary>
        public string OrderType { get; set; }
        /// <summary>
        /// ！！  操作员账号
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        ///操作员账号，YRK跨服调用
        /// </summary>
        public string BranchOperId { get; set; }
        /// <summary>
        ///门店，YRK跨服调用
        /// </summary>
        public string BranchId { get; set; }
        /// <summary>
        ///单据编号
        /// </summary>
        public string VoucherId { get; set; }
        /// <summary>
        /// 账单号
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// OperDate and ValidityDate are nullable DateTimes, so an absent date stays null instead
        /// of becoming DateTime.MinValue.
        /// </summary>
        public DateTime? OperDate { get; set; }
        public DateTime? ValidityDate { get; set; }
        /// <summary>
        /// ApproveFlag is a string flag, so callers compare text.
        /// </summary>
        public string ApproveFlag { get; set; }
        /// <summary>
        /// ！！  开始时间 yyyy-MM-dd
        /// </summary>
        public string BeginDate { get; set; }
        /// <summary>
        /// ！！  结束时间 yyyy-MM-dd
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// The item members mirror those in MPCloudOrderModel with the same string types.
        /// </summary>
        public string ItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemClsId { get; set; }
        public string ItemList { get; set; }
        /// <summary>
        /// 年份
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// 查询结果的页数
        /// </summary>
        public string Page { get; set; }
        /// <summary>
        /// Pwd is plain text here as well.
        /// </summary>
        public string Pwd { get; set; }
        /// <summary>
        /// DepositAmt is nullable, which separates "not given" from 0.
        /// </summary>
        public decimal? DepositAmt { get; set; }
        public string DCBranchId { get; set; }
        public string YHTemplateId { get; set; }
    }
}
