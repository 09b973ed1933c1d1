/*
 * Plain data holder that pairs a record id with a branch's id, name and status.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class AccountGrantJoinInfo
    {
        public int Id { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string Status { get; set; }
    }
}
