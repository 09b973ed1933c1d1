namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// Body of the order-status update sent to the micro-platform (WPTDI.UpdateWPTOrderStatus).
    /// It serializes to the same fields as the anonymous body WPTBI sends to that call:
    /// CustId, SheetNo, Status and extInfo.
    /// </summary>
    public class MerchantAssistant_Req<T1, T2, T3, T4>
    {
        public MerchantAssistant_Req(T1 custId, T2 sheetNo, T3 status, T4 extInfo)
        {
            this.CustId = custId;
            this.SheetNo = sheetNo;
            this.Status = status;
            this.extInfo = extInfo;
        }

        public T1 CustId { get; }

        public T2 SheetNo { get; }

        public T3 Status { get; }

        public T4 extInfo { get; }
    }
}
