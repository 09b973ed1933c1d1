/*
 * Holds a single database name string for callers to pass along.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class DataBaseNameModel
    {
        public string Name { get; set; }
    }
}
