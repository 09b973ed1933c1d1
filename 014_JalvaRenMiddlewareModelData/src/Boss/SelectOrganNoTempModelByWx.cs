/*
 * Pairs a string Value with a string EncryKey and an integer EncryIndex defaulting to 0.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class SelectOrganNoTempModelByWx
	{
        public string Value { get; set; }

        public string EncryKey { get; set; }

        public int EncryIndex { get; set; }
    }
}
