/*
 * Numbers two processing kinds, SQL as 1 and SqlStore as 2, so 0 is not a member.
 */
namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public enum ProcessRMType { SQL = 1, SqlStore = 2 }
}
