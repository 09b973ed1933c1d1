/*
 * Pairs a function type, integer status and app name; an unset FuncType reads as BossAppId (0),
 * not None, since enums default to 0.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class GetApplicationFuncInfoResponse
    {
        public EnumFuncType FuncType { get; set; }
        public int Status { get; set; }
        public string AppName { get; set; }
    }
}
