/*
 * Describes one company's partition database by flow Id, database name, company name and Id, and a
 * server connection string that is cleaned each time it is read.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 分库实体类
    /// </summary>
    public class DataPartModel
    {
        /// <summary>
        /// Boss企业库企业流水
        /// </summary>
        public int FlowId { set; get; }
        /// <summary>
        /// 企业库名称
        /// </summary>
        public string CustDbName { set; get; }
        /// <summary>
        /// Boss企业库企业名称
        /// </summary>
        public string CustName { set; get; }
        /// <summary>
        /// Boss企业库企业企业ID
        /// </summary>
        public string BOSSCustId { set; get; }
        /// <summary>
        /// The setter stores the string exactly as given, so the field keeps the provider clause
        /// and only the getter removes it.
        /// </summary>
        private string _serverLinkStr;
        /// <summary>
        /// Boss企业库服务器连接字符串
        /// </summary>
        public string ServerLinkStr
        {
            set { _serverLinkStr = value; }
            get
            {
                if (_serverLinkStr != null)
                {
                    // The removal is exact and case-sensitive and hits every occurrence, so
                    // "Provider=SQLOLEDB.1;Data Source=x" reads back as "Data Source=x", while
                    // "provider=sqloledb.1;" is kept.
                    return _serverLinkStr.Replace("Provider=SQLOLEDB.1;", "");
                }
                return null;
            }
        }
    }
}
