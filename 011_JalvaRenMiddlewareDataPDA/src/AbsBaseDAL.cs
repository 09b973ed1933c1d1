/*
 * Declares an empty base class with only a parameterless constructor and no shared state.
 */
using System.Data.SqlClient;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 数据访问层基础类
    /// </summary>
    public class AbsBaseDAL
    {
        public AbsBaseDAL()
        { }
    }
}
