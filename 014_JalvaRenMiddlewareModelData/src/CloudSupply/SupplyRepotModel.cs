/*
 * Query parameters for a supply report: a data type, a supplier, a branch, a date range and
 * paging. The dates are strings, so their format is whatever the caller and the receiver agree on.
 */
namespace JalvaRen.Middleware.Model.Data.CloudSupply
{
    /// <summary>
    /// PageSize and CurrentPage are 0 when they are not set.
    /// </summary>
    public class SupplyRepotModel
    {
        /// <summary>
        /// *1323 ordersupply
        /// </summary>
        public string DataType { get; set; }
        /// <summary>
        /// 1323
        /// </summary>
        public string SupplierId { get; set; }
        /// <summary>
        /// 1323
        /// </summary>
        public string BranchId { get; set; }
        /// <summary>
        /// 1323
        /// </summary>
        public string StartDate { get; set; }
        /// <summary>
        /// *1323
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// *1323
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// *1323
        /// </summary>
        public int CurrentPage { get; set; }
    }
}
