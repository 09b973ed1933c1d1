using System;

namespace JalvaRen.Middleware.Model.Data.CloudSupply
{
    /// <summary>
    /// Id and OrderId both identify the order; Id reads as 0 when omitted.
    /// </summary>
    public class DealOrderModel
    {
        /// <summary>
        /// *1323 订货单ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// orderupdate
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// *1323 订货单号
        /// </summary>
        public string OrderId { get; set; }
    }
}
