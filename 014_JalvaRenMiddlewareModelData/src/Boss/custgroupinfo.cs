/*
 * Describes a company's remote server group by company Id, group serial number and company name,
 * plus a connection string whose provider clause is dropped each time it is read.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 企业远程服务器信息Model
    /// </summary>
    public class custgroupinfo
    {
        #region Model

        /// <summary>
        /// 企业标识
        /// </summary>
        public Nullable<int> CustId{ set; get; }
        /// <summary>
        /// 验客组号
        /// </summary>
        public string GroupSerialNo{ set; get; }
        /// <summary>
        /// 企业名称
        /// </summary>
        public string CustName {get; set; }
        private string _serverLink;
        /// <summary>
        /// 服务器连接字符串
        /// </summary>
        public string ServerLink
        {
            set { _serverLink = value; }
            get 
            {
                // A null value is returned as null; any other value has every exact
                // "Provider=SQLOLEDB.1;" removed, so "Provider=SQLOLEDB.1;Server=s" reads
                // "Server=s".
                if (_serverLink != null)
                {
                    return _serverLink.Replace("Provider=SQLOLEDB.1;", "");
                }
                return null;
            }
        }
        #endregion Model
    }
}
