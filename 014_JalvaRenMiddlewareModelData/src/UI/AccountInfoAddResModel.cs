/*
 * Holds the outcome of adding or editing an account as a flag plus a message.
 */
namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 账户新增/修改的结果：ResVal为true时窗口关闭
    /// </summary>
    public class AccountInfoAddResModel
    {
        public bool ResVal { get; set; }

        public string Msg { get; set; }
    }
}
