/*
 * Carries only the ret and msg output values of the refresh procedure.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 刷新复核状态结果（存储过程的输出参数）
    /// </summary>
    public class SsPrRefreshRecheckStatus
    {
        public string ret { get; set; }
        public string msg { get; set; }
    }
}
