/*
 * One job as set in the cloud: type, name, an interval given as a number with a unit string, and a
 * work interval string.
 */
namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 云端配置的门店作业（api/base/ClientSync/GetJobTimeInfo）
    /// </summary>
    public class JobTimeInfo
    {
        public string JobType { get; set; }
        public string JobName { get; set; }
        public int Interval { get; set; }
        public string IntervalUnit { get; set; }
        public string WorkInterval { get; set; }
    }
}
