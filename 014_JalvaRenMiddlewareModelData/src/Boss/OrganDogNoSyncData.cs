/*
 * Groups customer id, branch id, OrganNo, DogId and ProductSerialNo; CustId is the one integer
 * field and the rest are strings.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class OrganDogNoSyncData
	{
        public int CustId { get; set; }
        public string BranchId { get; set; }
        public string OrganNo { get; set; }
        public string DogId { get; set; }
        public string ProductSerialNo { get; set; }
    }
}
