/*
 * The codes are strings, so they are compared to GrantType as text: "1", not 1.
 */
namespace JalvaRen.Middleware.UI.Control.UCBuss
{
    /// <summary>
    /// 账户授权类型，也用作门店授权行的状态：AllShop全部门店(行已勾选)，RelevanceShop关联门店(行未勾选)
    /// </summary>
    public class AccountGrantType
    {
        public static readonly string AllShop = "1";

        public static readonly string RelevanceShop = "0";
    }
}
