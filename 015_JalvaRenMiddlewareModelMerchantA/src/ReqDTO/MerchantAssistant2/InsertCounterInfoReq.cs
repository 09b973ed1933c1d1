/*
 * Request to insert a counter with its number, name, manager, phone, operator and item fields. All
 * are carried as strings, with no validation here.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class InsertCounterInfoReq :BaseReq
    {
        public string CounterNo { get; set; }
        public string CounterName { get; set; }
        public string CounterManager { get; set; }
        public string CounterTel { get; set; }
        public string CounterOperator { get; set; }
        public string CounterItem { get; set; }
    }
}
