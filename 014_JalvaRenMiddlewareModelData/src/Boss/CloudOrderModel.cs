namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 云单入参
    /// </summary>
    public class CloudOrderModel
    {
        /// <summary>
        /// 单据类型
        /// </summary>
        public string OrderType { get; set; }
        /// <summary>
        /// 操作员账号
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 年份
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// 查询结果的页数
        /// </summary>
        public string Page { get; set; }
        /// <summary>
        /// These members have no comments. They hold values passed through as strings, with no
        /// parsing or validation here.
        /// </summary>
        public string ItemId { get; set; }
        public string ItemClsId { get; set; }
        public string ItemList { get; set; }
        public string Id { get; set; }
        public string VoucherId { get; set; }
        /// <summary>
        /// Pwd is kept as plain text on the model and sits alongside other request values when the
        /// object is passed on.
        /// </summary>
        public string Pwd { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 预计到店时间
        /// </summary>
        public string ArrivalTime { get; set; }
        /// <summary>
        /// 调入门店Id
        /// </summary>
        public string DeliveryBranchId { get; set; }
    }
}
