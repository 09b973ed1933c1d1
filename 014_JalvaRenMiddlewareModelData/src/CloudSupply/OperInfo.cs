/*
 * Pairs an operator's id with its name, both held as strings.
 */
namespace JalvaRen.Middleware.Model.Data.CloudSupply
{
    public class OperInfo
    {
        public string OperId { get; set; }
        public string OperName { get; set; }
    }
}
