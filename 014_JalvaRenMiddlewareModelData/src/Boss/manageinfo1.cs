/*
 * Holds a user number, an integer customer id and a password string.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class manageinfo1
	{
        public string UserNo { get; set; }
        public int CustId { get; set; }
        public string Password { get; set; }
    }
}
