using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.Data;
namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    /// <summary>
    /// Both prices are strings, so any comparison or arithmetic needs parsing first; item_name is
    /// documented as the department.
    /// </summary>
    public class ItemvipSpecPriceResponse
    {
        /// <summary>
        /// 次要部门编号
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 部门
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
         public string vip_price { get; set; }
        /// <summary>
        /// 促销价
        /// </summary>
    public string new_price { get; set; }

        /// <summary>
        /// 卡號
        /// </summary>
        public string card_no { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string vip_name { get; set; }

       


    }
}
