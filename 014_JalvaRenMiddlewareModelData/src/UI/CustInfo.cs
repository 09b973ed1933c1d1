/*
 * Holds one registered customer's details in plain properties with no logic: the customer id and
 * token, dealer code, contact, product codes and group serial number.
 */
namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 登记的客户信息
    /// </summary>
    public class CustInfo
    {
        public int CustId { get; set; }

        public string CustName { get; set; }

        public string Token { get; set; }

        /// <summary>
        /// 经销商编码
        /// </summary>
        public string OrganNo { get; set; }

        public string Contact { get; set; }

        public string ContactPhone { get; set; }

        /// <summary>
        /// 产品代码与扩展码
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// Extension code kept next to ProductId; both are plain strings and no format is checked.
        /// </summary>
        public string ProductIdExt { get; set; }

        /// <summary>
        /// 群序列号(业务库中的门店序列号)
        /// </summary>
        public string GroupSerialNo { get; set; }
    }
}
