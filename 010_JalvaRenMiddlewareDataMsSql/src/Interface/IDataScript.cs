/*
 * Declares one void call that takes a sqlCmd string and a dbConfig string.
 */
namespace JalvaRen.Middleware.Data.MsSql.Interface
{
    public interface IDataScript
    {
        void ScriptCmd(string sqlCmd, string dbConfig);
    }
}
