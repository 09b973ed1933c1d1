/*
 * Returns only the login account of a user, with no other user data.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    public class UserinfoResponse
    {
        /// <summary>
        /// 登录账号
        /// </summary>
        public string userno { get; set; }
    }
}
