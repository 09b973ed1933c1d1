/*
 * Bundles a customer id, string id and OpenId with optional width and height, which stay null
 * unless assigned.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class ManageInput
    {
        public int CustId { get; set; }
        public string Id { get; set; }

        public string OpenId { get; set; }

        public int? Width { get; set; }

        public int? Height { get; set; }
    }
}
