/*
 * Item print request that names a flow, a branch and a sheet and lists items, each given by an
 * item id plus a sub-number. The same items may also arrive serialized as a JSON string in
 * ItemJsonStr.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrItemPrintReq:BaseReq
    {
        /// <summary>
        /// Items starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        public MaPrItemPrintReq()
        {
            Items = new List<Items>();
        }

        public string FlowId { get; set; }

        public string BranchNo { get; set; }

        public string SheetNo { get; set; }

        public List<Items> Items { get; set; }
        //商品信息Json  序列
        public string ItemJsonStr { get; set; }
    }
    public class Items
    {
        public string ItemId { get; set; }
        public string ItemSubno { get; set; }
    }
}
