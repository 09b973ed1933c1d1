/*
 * Declares one call that takes no arguments and returns a product name string.
 */
namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataDebug
    {
        string GetYsProductName();
    }
}
