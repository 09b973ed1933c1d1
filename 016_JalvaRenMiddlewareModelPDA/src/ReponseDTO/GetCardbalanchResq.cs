/*
 * Returns a card's balance together with its card number.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    public class GetCardbalanchResq
    {
        /// <summary>
        /// The balance is a decimal, while the card number stays a string.
        /// </summary>
        public decimal card_balance {get;set;}
        /// <summary>
        /// 卡號
        /// </summary>
        public string cardno { get; set; }


    }
}
