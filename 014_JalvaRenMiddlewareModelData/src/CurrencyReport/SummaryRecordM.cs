/*
 * Wraps a single SummaryRecord under the property Record.
 */
namespace JalvaRen.Middleware.Model.Data.CurrencyReport
{
    public class SummaryRecordM
    {
        public SummaryRecord Record { get; set; }
    }
}
