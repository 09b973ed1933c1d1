/*
 * Declares an internal type with no members, visible only inside its own assembly.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	class FreashResp
	{
	}
}
