/*
 * Request that changes an order's status, with an optional partial-refund payload in extInfo. It
 * comes with two reply shapes: one with code, data and message fields, and one holding only a
 * status text.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /*custId是int类型,其它参数均为string类型*/
    public class UpdateWPTOrderStatusReq : BaseReq
    {
        /// <summary>
        /// Because CustId is an int, an unset value is sent as 0.
        /// </summary>
        public int CustId { get; set; }
        public string SheetNo { get; set; }
        public string Status { get; set; } /*取消订单的状态需要+“-1”*/
        public string OperId { get; set; }
        public string CashNo { get; set; }
        public string Flag { get; set; }
        public string BranchNo { get; set; }
        /// <summary>
        /// extInfo starts as null, so a plain status change sends no refund details unless a caller
        /// sets it.
        /// </summary>
        public WPTPartRefundOrderResp extInfo { get; set; } = null; 
    }

    public class UpdateWPTOrderStatus_Resp/* WPT订单退款的返回格式 */
    {
        #region WPT订单退款的返回格式
        /*返回格式：
        1:{"code":"0","data":true,"errmsg":null,"extInfo":null,"msg":"Success","status":null}
        1-1.WPT订单状态修改成功情况如下：
        {
        "code": "0",
        "data": true,
        "errmsg": null,
        "extInfo": null,
        "msg": "Success",
        "status": null
        }
        1-2.WPT订单状态修改失败情况如下：
        {
         "code": "",
         "data": false,
         "errmsg": "",
         "extInfo": "{/"sheetno/":/"sheetno/"}",
         "msg": "",
         "status": ""
         }
        */
        #endregion
        #region propertys
        public bool data { get; set; }
        /// <summary>
        /// Being typed object, extInfo accepts whatever shape arrives. The sample's escaped text
        /// shows it can come back as a string.
        /// </summary>
        public object extInfo { get; set; } // 额外的内容，对应的是一个JSON格式的字符串，发起一个部分退款时返回退款工单的单号
        public string code { get; set; }
        public string msg { get; set; }
        public string errmsg { get; set; } // 当WPT订单发起失败时返回
        /// <summary>
        /// IsOk is absent from the sample replies above, so filling this type from such a reply
        /// alone leaves it false.
        /// </summary>
        public bool IsOk { get; set; } // 是否更改成功
        #endregion
    }

    /// <summary>
    /// Reply holding only OnlineStatus, a text status rather than a code.
    /// </summary>
    public class UpdateWPTOrderStatus_Resp2/* ICN订单退款的返回格式 */
    {
        #region ICN订单退款的返回格式
        /*
        icn订单退款的返回格式 
        返回格式：
        2-1.ICN订单状态修改成功情况如下：暂没有情况
        {
            "OnlineStatus":"退款成功"
        }
        2-2.ICN订单状态修改失败情况如下：暂没有情况
        {
            "OnlineStatus":"退款失败"
        }
        */
        #endregion
        #region propertys
        public string OnlineStatus { get; set; }
        #endregion
    }
}
