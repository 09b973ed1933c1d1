/*
 * Returns a PDA's code and its unique serial id, both as strings, with no defaults, so either may
 * be null.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    public class PdaInfoResponse
    {
        /// <summary>
        /// pda编码
        /// </summary>
        public string pda_id { get; set; }

        /// <summary>
        /// 唯一码
        /// </summary>
        public string serial_id { get; set; }
    }
}
