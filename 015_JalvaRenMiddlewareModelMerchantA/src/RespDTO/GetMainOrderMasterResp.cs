/*
 * Response shapes for orders. The master and detail classes hold each value as a string even where
 * the trailing comments name a decimal, int or DateTime, so consumers parse them.
 * `WPTPartRefundOrderResp` extends the master with detail, payment and refund lists.
 * `UpFlagStatusResp` and `OrderStatesResult` report upload status and per-sheet status.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// One order header; its values come back as strings for the caller to convert.
    /// </summary>
    public class GetMainOrderMasterResp
    {
        public string SheetNo { get; set; }//String，单号
        public string BranchNo { get; set; }// String，门店编号
        public string Amount { get; set; }// Decimal，单据金额,算法：SUM（order_product_detail.price*order_product_detail.quantity） 、 
        public string OpenId { get; set; }// String，购买者openid
        public string PayFlag { get; set; }// Bit，支付状态(0时，表示不需要支付，1时新增订单消息,2客服确认到门店)  
        public string PayWay { get; set; }// String，订单支付方式  
        public string DeliveryMode { get; set; }// String，配送方式 
        public string Linkman { get; set; }// String，联系人  
        public string ContactTel { get; set; }// String，联系电话  
        public string Address { get; set; }// String，购买，默认为购买者住址  
        public string CreateDate { get; set; }// DateTime，创建时间  
        public string Status { get; set; }// String，订单状态（-1表示取消，1已接单/已付款，2配送中，3配送完毕）  
        public string Memo { get; set; }// String，备注  
        public string DeliveryDate { get; set; }// DateTime，配送时间   
        public string CardId { get; set; }// String，会员卡号  
        public string FlowNo { get; set; }// String，流程单号（逻辑同单号:seqno）  
        public string SendMan { get; set; }// String，派送人  
        public string PayMent { get; set; }// Decimal，支付金额  
        public string DeliveryFee { get; set; }// Decimal，运费  
        /// <summary>
        /// Order amount plus delivery fee. With `Amount` 11.50 and `DeliveryFee` 5.00, this would
        /// be "16.50".
        /// </summary>
        public string PayAmount { get; set; }// Decimal，支付金额（订单金额+运费）  
        public string UpdateDate { get; set; }// DateTime，  
        public string TicketNo { get; set; }// String，微信购物小票号   
        public string OldSheetNo { get; set; }// String，源单号，为第一次订单生成时单号 
        public string OrderType { get; set; }// String，订单类型 1：整单退   
        public string Reason { get; set; }// String，整单退原因  
        public string Describe { get; set; }// String，整单退描述   
        public string Discount { get; set; }// String，折扣率（基于线下） 
        public string MemoOfline { get; set; }// String，线下备注  
        public string PrintFlag { get; set; }// String，打印标记  
        public string SendDate { get; set; }// DateTime，派送时间  
        public string Itemsprice { get; set; }// String，原价  

    }

    /// <summary>
    /// One order line, merging detail-table and SKU fields; every value is a string.
    /// </summary>
    public class GetMainOrderDetailResp
    {
        //明细表
        public string FlowId { get; set; }// int，明细表流水号 
        public string SheetNo { get; set; }// String，单据号  
        public string Sequence { get; set; }// int，流水顺序号  
        public string ItemNo { get; set; }// int，--商品id  
        public string SaleQty { get; set; }// Decimal，商品数量  
        public string SalePrice { get; set; }// Decimal，商品单价  
        public string SaleAmt { get; set; }// Decimal，金额  
        public string Memo { get; set; }// String，备注  
        public string OfflineItemNo { get; set; }//String，线下对应的商品编码（备用字段）  

        //货品规格表
        public string SkuCode { get; set; }// String，--SkuCode 
        public string SkuName { get; set; }// String，--SkuName 
        /// <summary>
        /// `RealPrice` and `RealAmt` hold the amounts actually charged per line, which returns are
        /// calculated from rather than `SalePrice` and `SaleAmt`.
        /// </summary>
        public string RealPrice { get; set; }// Decimal，实际单价，供退货计算使用 
        public string RealAmt { get; set; }// Decimal，实际金额，供退货计算使用  
        public string ItemSubNo { get; set; }// String，子货号  
        public string StockFactor { get; set; }// Decimal，库存系数  
        public string refundSheetNo { get; set; }// 退款单号
        public string SpecialsDiscount { get; set; }//订单级减免
        public string DisRedAmount { get; set; }//优惠减免小计
        public string DiscountAndReductionAmount { get; set; }//优惠减免说明小计

    }

    /// <summary>
    /// Inherits every master field and adds the customer and union ids, the order lines, the
    /// payment flows and the returned lines.
    /// </summary>
    public class WPTPartRefundOrderResp : GetMainOrderMasterResp
    {
        public string CustId { get; set; }
        public string UnionId { get; set; }
        public List<GetMainOrderDetailResp> DetailList { get; set; }
        /// <summary>
        /// Each entry is one `GetPayflowPreResp` payment flow of the order.
        /// </summary>
        public List<GetPayflowPreResp> PayList { get; set; }
        /// <summary>
        /// 退货商品信息（退款单）
        /// </summary>
        public List<GetMainOrderDetailResp> RefundDetailList { get; set; }
    }
    /// <summary>
    /// Upload status as a one- or two-letter code from the set listed above, plus a memo.
    /// </summary>
    public class UpFlagStatusResp
    {
        /// <summary>
        /// Y是 N否N1已上传N2上传失败W待上传P正在上传
        /// </summary>
        public string UpFlag { get; set; }
        public string Memo { get; set; }
    }

    /// <summary>
    /// Status result for one sheet: a message and an update time, both strings.
    /// </summary>
    public class OrderStatesResult
    {
        public string SheetNo { get; set; }

        public string Msg { get; set; }

        public string UpdateTime { get; set; }
    }
}
