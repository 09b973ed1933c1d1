/*
 * Numbers the three client kinds from 1, so 0 is not a member.
 */
namespace JalvaRen.Middleware.Common.Imp.Plugins.DTO
{
    public enum BigDataClientTypeEnum
    {
        MBoss=1,
        O2O=2,
        CRM=3
    }
}
