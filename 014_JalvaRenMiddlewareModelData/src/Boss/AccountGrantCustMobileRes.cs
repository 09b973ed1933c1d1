/*
 * Wraps a list of AccountGrantCustMobile entries together with one grant type that applies to the
 * whole reply.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 全部授权客户手机对象
    /// </summary>
    public class AccountGrantCustMobileRes
    {
        public AccountGrantCustMobileRes()
        {
            // Defaults to "0", the mobile-number grant in the property comment, and the list
            // starts empty rather than null.
            GrantType = "0";
            AccountGrantList = new List<AccountGrantCustMobile>();
        }
        /// <summary>
        /// 全部授权客户手机对象
        /// </summary>
        public List<AccountGrantCustMobile> AccountGrantList { get; set; }
        /// <summary>
        /// 授权类型(0-手机号 1-账号)
        /// </summary>
        public string GrantType { get; set; }
    }
}
