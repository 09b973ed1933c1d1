/*
 * Checkbox state for a shop grant status: true only when the status equals
 * AccountGrantType.AllShop.
 */
namespace JalvaRen.Middleware.UI.Control.UCBuss
{
    /// <summary>
    /// 门店授权行状态与勾选状态的转换
    /// </summary>
    public class CheckedType
    {
        public static bool GetChecked(string status)
        {
            return status == AccountGrantType.AllShop;
        }
    }
}
