/*
 * Input for one cloud-supply request, keyed by an integer company Id and a branch number, with
 * string fields for codes, mobile, name and data.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class CloudSupplyInput
    {
        public int CustId { get; set; }
        public string Id { get; set; }
        public string CodeType { get; set; }
        public string GrantType { get; set; }
        public string Mobile { get; set; }
        public string Code { get; set; }
        public string OpenId { get; set; }
        public string Name { get; set; }
        public string Data { get; set; }
        /// <summary>
        /// Width and Height are nullable, so a caller can leave them unset, while the non-nullable
        /// CustId reads 0 when unset.
        /// </summary>
        public int? Width { get; set; }
        public int? Height { get; set; }
        public string BranchNo { get; set; }
    }
}
