using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 操作员所对应的仓库列表查询（用于屏蔽掉一些不需要的单据【盘点单（折上折：彤单）、调价单  注：如果后面增加其他单据按如下规则添加即可】询价单 discuss） 
    /// 【trans_out 已审核   退厂单   彤单【折上折】  盘点单  调价单】 入库单。 
    /// </summary>
    public class MaPrGetBranchListQueryDefaultReq : BaseReq
    {
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 【订货类型】按单据的名称，必须要传过来。 采购订单传 pur 配送订货 dis【彤单】 val 鉴定单  app  儿童 stc 盘点单 cls 折上折订单 prc 调价单。
        /// </summary>
        public string SheetType { get; set; }
        /// <summary>
        /// 【调拨类型】 PS 配送 TR 调拨 BO 订货 
        /// </summary>
        public string ColumnType { get; set; }
    }

    /// <summary>
    /// 管理后台调用
    /// </summary>
    public class MaPrGetBranchListQueryMELROVANReq : MaPrGetBranchListQueryDefaultReq
    {
        /// <summary>
        /// Adds a branch filter for back-office calls. Every field of the base query still applies.
        /// </summary>
        public string BranchNo { get; set; }
    }

    /// <summary>
    /// 门店助手调用
    /// </summary>
    public class MaPrGetBranchListQueryWXReq : MaPrGetBranchListQueryMELROVANReq
    {
        /// <summary>
        /// Adds DeliveryFlag on top of the back-office query, including its BranchNo.
        /// </summary>
        public string DeliveryFlag { get; set; }
    }
}
