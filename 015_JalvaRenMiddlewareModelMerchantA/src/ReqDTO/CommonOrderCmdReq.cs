/*
 * Order command request with lower-case member names; `detailTotalCount`, `index` and `size` are
 * ints that default to 0.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class CommonOrderCmdReq : BaseReq
    {
        public string custId { get; set; }

        public string sheetNo { get; set; }

        public int detailTotalCount { get; set; }

        public int index { get; set; }

        public int size { get; set; }

    }
}
