/*
 * Holds a single integer CustId as the whole payload of this request.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class GetApplicationFuncInfoRequest
    {
        public int CustId { get; set; }
    }
}
