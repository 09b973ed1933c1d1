namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// yrk云单入参
    /// </summary>
    public class MPCloudOrderModel
    {
        /// <summary>
        /// ！！  页面名称，开单：BillingIndex，挂单：HangBillTemplate2
        /// </summary>
        public string PageName { get; set; }
        /// <summary>
        /// ！！  单据类型
        /// </summary>
        public string SheetType { get; set; }
        /// <summary>
        /// ！！  查询类型
        /// </summary>
        public string GetType { get; set; }
        /// <summary>
        /// ！！  操作员账号
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        ///操作员账号，YRK跨服调用
        /// </summary>
        public string BranchOperId { get; set; }
        /// <summary>
        ///门店，YRK跨服调用
        /// </summary>
        public string BranchId { get; set; }
        /// <summary>
        ///单据编号
        /// </summary>
        public string VoucherId { get; set; }
        /// <summary>
        /// 账单号
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// OperDate and ValidityDate are strings here, while CYCloudOrderModel types them as
        /// DateTime?. Values do not convert automatically between the two models.
        /// </summary>
        public string OperDate { get; set; }
        public string ValidityDate { get; set; }
        public string ApproveFlag { get; set; }
        /// <summary>
        /// ！！  开始时间 yyyy-MM-dd
        /// </summary>
        public string BeginDate { get; set; }
        /// <summary>
        /// ！！  结束时间 yyyy-MM-dd
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// The item members are passed through as raw strings. ItemList is a single string, not a
        /// collection.
        /// </summary>
        public string ItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemClsId { get; set; }
        public string ItemList { get; set; }
        /// <summary>
        /// 年份
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// 查询结果的页数
        /// </summary>
        public string Page { get; set; }
        /// <summary>
        /// Pwd is held as plain text on the request.
        /// </summary>
        public string Pwd { get; set; }
        /// <summary>
        /// DepositAmt is nullable, so "no deposit given" is distinct from 0.
        /// </summary>
        public decimal? DepositAmt { get; set; }
        /// <summary>
        /// These ids are uncommented strings. An unset id reads null.
        /// </summary>
        public string DCBranchId { get; set; }
        public string YHTemplateId { get; set; }
        public string SupplierId { get; set; }
        public string PQTemplateId { get; set; }
        /// <summary>
        /// ！！  功能id集合（CV_Right最少包含两个对象：主菜单.zip,菜品档案.zip），多个功能id之间用逗号隔开
        /// </summary>
        public string FunctionIdList { get; set; }
        /// <summary>
        /// ！！  货架id
        /// </summary>
        public string ShelfId { get; set; }
        /// <summary>
        /// ！！ 操作类型，add:新增，upd:修改
        /// </summary>
        public string SaveFlag { get; set; }
        /// <summary>
        /// 当前页面，从1开始
        /// </summary>
        public int CurrentPage { get; set; }
        /// <summary>
        /// 每页大小
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 查询条件，模糊查询
        /// </summary>
        public string SearchText { get; set; }
    }
}
