/*
 * Holds a supplier's number and name together with two further strings, OperName and SupMan.
 */
namespace JalvaRen.Middleware.Model.Data.CloudSupply
{
    public class SupInfo
    {
        public string SupNo { get; set; }
        public string SupName { get; set; }
        public string OperName { get; set; }
        public string SupMan { get; set; }
    }
}
