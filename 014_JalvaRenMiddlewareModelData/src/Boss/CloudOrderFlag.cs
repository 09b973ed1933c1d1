/*
 * Carries the outcome of one call, with a success flag, a code and message text, along with the
 * operator's name, role, admin flag and a flag for hiding delivery prices.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class CloudOrderFlag
    {
        public bool resultBool { get; set; }
        public string Code { get; set; }
        public string resultError { get; set; }
        public string Message { get; set; }
        public string OperName { get; set; }
        public string RoleName { get; set; }
        public bool IsAdmin { get; set; }

        public string HideDeliveryPriceFlag { set; get; }
    }
}
