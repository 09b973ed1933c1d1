/*
 * Holds one string Name and nothing else; it reads null until set.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class PartDbNameModel
    {
        public string Name { get; set; }
    }
}
