/*
 * One region list entry pairing a region number with its name, both kept as plain strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class MaPrGetRegionListResp
    {
        /// <summary>
        /// 区域编号
        /// </summary>
        public string RegionId { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public string RegionName { get; set; }
    }
}
