using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 会员报表实体
    /// </summary>
    public class VipReport
    {
        /// <summary>
        /// 企业Id
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 新增会员数
        /// </summary>
        public int NewVipCount { get; set; }
        /// <summary>
        /// 充值数量
        /// </summary>
        public int RechargeCount { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeAmt { get; set; }
        /// <summary>
        /// 充值赠送金额
        /// </summary>
        public decimal PresentAmt { get; set; }
        /// <summary>
        /// 退款数量
        /// </summary>
        public int RefundCount { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 制卡费
        /// </summary>
        public decimal RefundAmt { get; set; }
        /// <summary>
        /// 赠送积分
        /// </summary>
        public int PresentIntegral { get; set; }
        /// <summary>
        /// 营业日期
        /// </summary>
        public DateTime BusinessDate { get; set; }
        /// <summary>
        /// 线下新增会员数
        /// </summary>
        public int NewVipOffline { get; set; }
        /// <summary>
        /// 线上新增会员数
        /// </summary>
        public int NewVipOnline { get; set; }
        /// <summary>
        /// 线下充值金额
        /// </summary>
        public decimal RechargeAmtOffline { get; set; }
        /// <summary>
        /// 线上充值金额
        /// </summary>
        public decimal RechargeAmtOnline { get; set; }
        /// <summary>
        /// 线下消费金额
        /// </summary>
        public decimal PayAmtOffline { get; set; }
        /// <summary>
        /// 线上消费金额
        /// </summary>
        public decimal PayAmtOnline { get; set; }
    }
}
