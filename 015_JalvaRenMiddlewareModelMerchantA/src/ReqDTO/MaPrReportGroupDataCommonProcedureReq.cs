/*
 * Names a stored procedure to run and passes all of its parameters packed into the single string
 * Parms.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrReportGroupDataCommonProcedureReq : BaseReq
    {
        /// <summary>
        /// 存储过程名称
        /// </summary>
        public string ProName { get; set; }

        /// <summary>
        /// 存储过程参数集合
        /// </summary>
        public string Parms { get; set; }
    }
}
