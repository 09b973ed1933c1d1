/*
 * Plain DTO holding only a wave number; it does not inherit BaseReq.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class FreashPrBillWaveDTO
    {
        /// <summary>
        ///波次编号
        /// </summary>
        public string WaveNo { get; set; }
    }
}
