/*
 * Pairs a ProName string with a Parms string, both null by default.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class YsProduceParamModel16
    {
        public string ProName { get; set; }
        public string Parms { get; set; }
    }
}
