namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// Updates one customer record by CustId. Every field is a string, including the discount and
    /// the credit limit, so the receiver parses them.
    /// </summary>
    public class MaPrUpdateCustomerInfoReq : BaseReq
    {
        /// <summary>
        /// 客户代码
        /// </summary>
        public string CustId { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// '批发价格带
        /// </summary>
        public string PifaPriceClass { get; set; }

        /// <summary>
        /// 批发价格折扣
        /// </summary>
        public string PifaPriceDiscount { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public string Zip { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkMan { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 传真
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// 拼音
        /// </summary>
        public string Pystr { get; set; }

        /// <summary>
        /// OrderMan
        /// </summary>
        public string OrderMan { get; set; }

        /// <summary>
        /// 区域编码
        /// </summary>
        public string RegionNo { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 信用额度
        /// </summary>
        public string CreditAmt { get; set; }
    }
}
