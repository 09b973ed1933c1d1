/*
 * Request to insert a gather record: its id, number, name, branch, entire flag and operator list,
 * plus detail lines. The row type below describes a GuidNo, ItemId and ItemValue triple as
 * strings.
 */
using System.Collections.Generic;
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class InsertAgrpGatherReq : BaseReq
    {
        public string GatherId { get; set; }
        public string GatherNo { get; set; }
        public string GatherName { get; set; }
        public string BranchId { get; set; }
        public string EntireFlag { get; set; }
        public string OperIds { get; set; }/* 操作员工号，用逗号隔开 */
        /// <summary>
        /// Details holds each line as a plain string. Any structure inside a line is left to the
        /// code that builds or reads it.
        /// </summary>
        public List<string> Details { get; set; }
    }
    public class ma_t_gather_item
    {
        public string GuidNo { get; set; }
        public string ItemId { get; set; }
        public string ItemValue { get; set; }
    }

}
