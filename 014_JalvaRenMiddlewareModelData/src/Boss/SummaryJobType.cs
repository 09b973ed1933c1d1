/*
 * Defines job-type codes as static readonly strings, so callers compare text rather than enum
 * values.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class SummaryJobType
    {
        public static readonly string OneTimesByDay = "0"; 

        public static readonly string IntervalJob = "1";
    }
}
