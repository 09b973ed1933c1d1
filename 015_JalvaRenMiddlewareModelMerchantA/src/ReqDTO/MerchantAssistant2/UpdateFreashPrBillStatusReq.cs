namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 更新采购单状态
    /// </summary>
    public class UpdateFreashPrBillStatusReq : BaseReq
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string billstatus { get; set; }

        /// <summary>
        /// 审批状态
        /// </summary>
        public string ApproveBill { get; set; }
        /// <summary>
        /// 单位编号
        /// </summary>
        public string BillNos { get; set; }
    }
}
