/*
 * Holds one merchant with its identity, token, product codes and store list; JobsRunForm walks
 * CustConfigBrs of each merchant to find the store cores.
 */
using System.Collections.Generic;

namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 商户配置：一个商户及其下的门店
    /// </summary>
    public class CustConfigModel
    {
        public int CustId { get; set; }
        public string CustName { get; set; }
        public string Token { get; set; }
        public string OrganNo { get; set; }
        public string Mobile { get; set; }
        public string Contacter { get; set; }
        public string ProductCode { get; set; }
        public string ProductCodeExt { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so a new merchant can be looped over without a
        /// null check.
        /// </summary>
        public List<CustConfigBrsModel> CustConfigBrs { get; set; } = new List<CustConfigBrsModel>();
    }
}
