/*
 * Configuration entry with a string Id, name and value, scoped by customer id and branch id.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    public class JalvaRenTSysConfig
    {
        public string Id { get; set; }
        public string Value { get; set; }
        public string Name { get; set; }
        public int CustId { get; set; }
        public string BranchId { get; set; }
    }
}
