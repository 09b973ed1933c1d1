/*
 * Request body for UpdateSaleOrderStatus: order id, numeric status and flow number.
 */
namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class UpdateSaleOrderStatusReq
    {
        public string OrderId { get; set; }
        public int Status { get; set; }
        public string flow_no { get; set; }
    }
}
