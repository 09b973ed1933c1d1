using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 新增pos销售单(从表方式)
    /// </summary>
    public class MaPrInsertPosSaleReReq : BaseReq
    {
        /// <summary>
        /// 退货订单号
        /// </summary>
        public string XqOrderNo { get; set; }
        /// <summary>
        /// 退货订单类型
        /// </summary>
        public string XqOrderType { get; set; }
        /// <summary>
        /// 销售单据主表
        /// </summary>
        public MaTSalessMasterReq SalesMaster { get; set; }
        /// <summary>
        /// 销售单据明细
        /// </summary>
        public List<MaTSalessDetailReq> SalesDetail { get; set; }
        /// <summary>
        /// 销售支付方式明细
        /// </summary>
        public List<MaTPayssDetailReq> SalesPayDetail { get; set; }
    }
    /// <summary>
    /// Sale header. SaleAmt is the amount collected for the whole sheet and is decimal, unlike the
    /// string amounts on the stock documents. When SaleWay marks a return, SourceSheetNo names the
    /// original sale.
    /// </summary>
    public class MaTSalessMasterReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 单据实收金额
        /// </summary>
        public decimal SaleAmt { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 收银员
        /// </summary>
        public string CashierNo { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string OperDate { get; set; }
        /// <summary>
        /// 机号
        /// </summary>
        public string CashNo { get; set; }
        /// <summary>
        /// 上传标志
        /// 0表示未上传
        /// 1表示已上传
        /// 9表示取消
        /// </summary>
        public string UpFlag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 销售来源
        /// 1-中台门店
        /// 2-中台客户端
        /// 3-中台会员
        /// </summary>
        public string SaleWay { get; set; }
        /// <summary>
        /// 退货原始销售订单号
        /// </summary>
        public string SourceSheetNo { get; set; }

        /// <summary>
        /// These snake_case members keep their names as written, so the serialized names stay as
        /// they are; renaming any of them changes the message the service receives.
        /// </summary>
        public string oper_num { get; set; }
        public string item_sprice { get; set; }
        public string create_time { get; set; }
        public string open_id { get; set; }
        /// <summary>
        /// Points deducted on the whole sale, next to the per-line DeductJf on MaTSalessDetailReq
        /// and the string DeductJf on each payment line; the three are separate fields and are not
        /// reconciled here.
        /// </summary>
        public decimal DeductJf { get; set; }

        /// <summary>
        /// 会员支付码或者二维码
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// 会员可用积分
        /// </summary>
        public int NewJf { get; set; }

        /// <summary>
        /// app订单号
        /// </summary>
        public string AppSheetNo { get; set; }
    }
    /// <summary>
    /// Sale line. SpecFlag picks what SpecFlowId refers to: with 1 it is the special price record,
    /// with 2 it is the member price record. On lines with no special price, SpecFlowId has no
    /// meaning.
    /// </summary>
    public class MaTSalessDetailReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemNo { get; set; }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemSubno { get; set; }
        /// <summary>
        /// 来源价
        /// </summary>
        public decimal SourcePrice { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal SaleQty { get; set; }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal SaleAmt { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal DeductRate { get; set; }
        /// <summary>
        /// 特殊标志
        /// 如口：1-特价2-会员价
        /// </summary>
        public string SpecFlag { get; set; }
        /// <summary>
        /// 实价明细流水号
        /// 如果SpecFlag＝1时，表示特价信息表的流水号
        /// 如果SpecFlag＝2时，表示会员实价流水表(Tmvipprice)的流水号
        /// </summary>
        public string SpecFlowId { get; set; }
        /// <summary>
        /// 原商品编码
        /// </summary>
        public string ResItem { get; set; }
        /// <summary>
        /// 商品分类编码
        /// </summary>
        public string ItemClsno { get; set; }
        /// <summary>
        /// Points deducted from this line and the special points value of this line, both decimal.
        /// </summary>
        public decimal DeductJf { get; set; }
        /// <summary>
        /// FfavAmt through Ffav3Amt further down are nullable, so null means "no promotion in that
        /// slot", which is different from 0.
        /// </summary>
        public decimal SpecJf { get; set; }
        /// <summary>
        /// 促销员编号
        /// </summary>
        public string ClerNo { get; set; }
        /// <summary>
        /// 新增，优惠券面值
        /// </summary>
        public decimal couponDeductionMoneyDouble { get; set; }
        /// <summary>
        /// 促销编码
        /// </summary>
        public string FpromoteNO { get; set; }
        /// <summary>
        /// 促销编码2
        /// </summary>
        public string Fpromote2NO { get; set; }
        /// <summary>
        /// 促销编码3
        /// </summary>
        public string Fpromote3NO { get; set; }
        /// <summary>
        /// 促销折扣
        /// </summary>
        public Nullable<decimal> FfavAmt { get; set; }
        /// <summary>
        /// 促销折扣2
        /// </summary>
        public Nullable<decimal> Ffav2Amt { get; set; }
        /// <summary>
        /// 促销折扣3
        /// </summary>
        public Nullable<decimal> Ffav3Amt { get; set; }

    }
    /// <summary>
    /// One payment line. A sale can be split across several ways, one row per PayWay, each row with
    /// its own PayAmt. When CardSource is 2, the member code comes from the payment device in
    /// userId rather than from the member phone.
    /// </summary>
    public class MaTPayssDetailReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 支付方式编码
        /// </summary>
        public string PayWay { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal PayAmt { get; set; }
        /// <summary>
        /// 会员卡号(1.6升级添加)
        /// </summary>
        public string CoinNo { get; set; }
        /// <summary>
        /// 营销方式
        /// 企业版增加支付渠道(1.6升级添加)
        /// </summary>
        public string SellWay { get; set; }
        /// <summary>
        /// 三方平台交易号(1.6升级添加)
        /// </summary>
        public string TradeNo { get; set; }
        /// <summary>
        /// 兑换品标志(1.6升级添加)
        /// </summary>
        public string FreeFlag { get; set; }
        /// <summary>
        /// 店铺优惠(1.6升级添加)
        /// </summary>
        public decimal ShopDiscountAmount { get; set; }
        /// <summary>
        /// 店铺优惠描述(1.6升级添加)
        /// </summary>
        public string ShopDiscountAmountDesc { get; set; }
        /// <summary>
        /// 平台优惠(1.6升级添加)
        /// </summary>
        public decimal PlatformDiscountAmount { get; set; }
        /// <summary>
        /// 平台优惠描述(1.6升级添加)
        /// </summary>
        public string PlatformDiscountAmountDesc { get; set; }
        /// <summary>
        /// 店铺实收(1.6升级添加)
        /// </summary>
        public decimal ShopAmount { get; set; }
        /// <summary>
        /// 用户实付(1.6升级添加)
        /// </summary>
        public decimal UserAmount { get; set; }
        /// <summary>
        /// 支付类型名
        /// </summary>
        public string PayName { get; set; }
        /// <summary>
        /// 积分抵扣
        /// </summary>
        public string DeductJf { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 支付设备获取的会员支付码
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 会员密码
        /// </summary>
        public string ZTPwd { get; set; }
        /// <summary>
        /// 卡号来源(1.7升级)
        /// 1-会员手机
        /// 2-支付设备
        /// </summary>
        public string CardSource { get; set; }
    }
}
