using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 操作员所对应的仓库列表查询（用于屏蔽掉一些不需要的单据【盘点单（折上折：彤单）、调价单  注：如果后面增加其他单据按如下规则添加即可】询价单 discuss） 
    /// 【trans_out 已审核   退厂单   彤单【折上折】  盘点单  调价单】 入库单。 
    /// </summary>
    public class MaPrGetBranchListReq2 : BaseReq
    {
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string OperId { get; set; }
    }
}
