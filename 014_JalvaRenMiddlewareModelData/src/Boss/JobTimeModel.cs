/*
 * Describes one job by customer, branch and job id, with its interval and job type both held as
 * strings rather than numbers or enums.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class JobTimeModel
    {
        public int CustId { get; set; }
        public string BranchId { get; set; }
        public int JobId { get; set; }
        public string Interval { get; set; }
        public string JobType { get; set; }
    }
}
