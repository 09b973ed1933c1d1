/*
 * Lists the two database login modes, Windows and SQL account.
 */
namespace JalvaRen.Middleware.UI.Control.ErpStartUp
{
    public enum DBLoginType
    {
        Window = 1,
        Sql = 2
    }
}
