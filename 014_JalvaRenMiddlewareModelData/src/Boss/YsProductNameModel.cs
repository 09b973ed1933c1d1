/*
 * Holds a single string ProductName, which reads null until assigned.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class YsProductNameModel
    {
        public string ProductName { get; set; }
    }
}
