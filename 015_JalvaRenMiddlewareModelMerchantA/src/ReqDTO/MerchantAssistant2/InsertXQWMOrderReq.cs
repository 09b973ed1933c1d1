/*
 * Saves a temporary order. A wm_t_temp_master header and a list of wm_t_temp_detail lines travel
 * together with operator, batch, cash, pay-way and branch strings, and Type tells which of two
 * flows the request belongs to. Every header and detail field is a string, including prices, fees,
 * dates and quantities, so no numeric or date parsing happens in these types. Field names mix
 * casing styles. A serializer that matches by name writes them as declared, so renaming a property
 * changes what goes over the wire.
 */
using System.Collections.Generic;
/* Api：Insert_XQWMOrder */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class InsertXQWMOrderReq : BaseReq
    {
        public wm_t_temp_master Master { get; set; }
        public List<wm_t_temp_detail> Detail { get; set; }
        /// <summary>
        /// These underscore-named fields sit on the request beside Master and Detail rather than
        /// inside the header.
        /// </summary>
        public string Oper_id { get; set; }
        public string Batch_no { get; set; }
        public string cash_no { get; set; }
        public string Pay_way { get; set; }
        public string Branch_no { get; set; }
        /* 
        (尔顾）1：超市下单给美团
        （美团）2：美团推送超市地址信息
        */
        public string Type { get; set; }
    }
    /* 
    （尔顾：业务类别不同，带入的参数不同，请参考文档说明）  
    保存临时主单（wm_t_temp_master） 
    */
    public class wm_t_temp_master
    {
        public string actPlatformFee { get; set; }  /*： "实际平台服务费" */
        public string actShopFee { get; set; }  /* ：	"实际物流费" */
        public string caution { get; set; }  /*： "" */
        public string createDate { get; set; } /*：	"2017-05-17 22:28:09" */
        public string distance { get; set; } /* ："配送距离" */
        public string id { get; set; } /* ;"平台订单Id" */
        public string isThirdShipping { get; set; } /*：	"订单配送类型" */
        /// <summary>
        /// Price and fee fields are strings, so a value like 12.50 stays text and any sum needs the
        /// receiver to parse it first.
        /// </summary>
        public string originalPrice { get; set; } /*： "总价" */
        public string packingFee { get; set; } /*： "席位费" */
        public string packingNum { get; set; } /*： "" */
        public string payType { get; set; } /*：	"订单支付类型" */
        public string platformServiceFee { get; set; } /* ;"平台服务费" */
        public string recipientAddress { get; set; } /*： "收货地址" */
        public string recipientName { get; set; } /*： "顾客姓名"*/
        public string recipientPhone { get; set; } /*： "手机号"*/
        public string serialNumber { get; set; } /*： "流水号"*/
        public string shippingFee { get; set; } /*： "配送费"*/
        public string shopReceiptAmount { get; set; } /* ： "门店实际入账金额"*/
        public string specifiedDeliveryTime { get; set; } /*：	"指定送达时间"*/
        /// <summary>
        /// status is a string, so its stages arrive as text rather than as numbers.
        /// </summary>
        public string status { get; set; } /*：	"1：下单打印小票，2：确认接单，3：确认拣货，4：确认完成"*/
        public string thirdDaySeq { get; set; } /*：	"	"*/
        public string thirdOrderId { get; set; } /*：	"三方订单"*/
        public string Total { get; set; } /* 	"食品总金额"; */
        public string wmCode { get; set; } /*：	"平台编码"*/
        public string Sheet_status { get; set; } /*：	"	"*/
        public string hasInvoiced { get; set; } /* 	"是否需要发票"*/
        public string taxerId { get; set; } /*：	"	"*/
        public string invoiceTitle { get; set; } /* ："发票抬头" */
        public string item_sprice { get; set; } /* ："食品单价小计" */
        public string wmName { get; set; } /*：	"外卖名称"*/
    }
    /// <summary>
    /// One order line; Detail holds one of these per item.
    /// </summary>
    public class wm_t_temp_detail
    {
        public string Id { get; set; }  /*："0"; */
        public string appFoodCode { get; set; }  /* ： "分类名"; */
        public string boxNum { get; set; }  /*："席位数量"; */
        public string boxPrice { get; set; }  /* ："席位价格"; */
        public string cartId { get; set; }  /*： 空字符串或null; */
        public string foodName { get; set; }  /* 	：	"食品名"; */
        public string foodProperty { get; set; }  /*： "商品子码"; */
        public string price { get; set; }  /*": "价格"; */
        /// <summary>
        /// Quantity and price are both strings, so a line total needs both parsed before
        /// multiplying; for example, 2 times 3.50 gives 7.00.
        /// </summary>
        public string Quantity { get; set; }  /*: "数量"; */
        public string Spec { get; set; }  /* ：null; */
        public string unit { get; set; }  /* ： 空字符串或null */
    }
}
