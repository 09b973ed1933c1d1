/*
 * Company profile holding identity, product, token, address and contact, authorization number,
 * name and state, creation time, a sync marker, and the AppID, AppSecret and message key for a
 * public account. Explicit backing fields and auto-properties behave the same here, because no
 * accessor checks or changes a value, so whatever a caller or mapper sets is read back unchanged.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 企业信息Model
    /// </summary>
    public class custinfo
    {
        #region Model
        /// <summary>
        /// CustId is non-nullable, so an unset company reads as 0, and this class cannot tell that
        /// apart from a real Id of 0.
        /// </summary>
        private int _custid;
        /// <summary>
        /// 企业标识
        /// </summary>
        public int CustId
        {
            set { _custid = value; }
            get { return _custid; }
        }
        private string _custname;
        /// <summary>
        /// 企业名称
        /// </summary>
        public string CustName
        {
            set { _custname = value; }
            get { return _custname; }
        }
        private string _productid;
        /// <summary>
        /// 产品标识
        /// </summary>
        public string ProductId
        {
            set { _productid = value; }
            get { return _productid; }
        }
        /// <summary>
        /// The token is held as plain text, and this class does no expiry or format check on it.
        /// </summary>
        private string _token;
        /// <summary>
        /// Token
        /// </summary>
        public string Token
        {
            set { _token = value; }
            get { return _token; }
        }
        private string _custaddress;
        /// <summary>
        /// 企业地址
        /// </summary>
        public string CustAddress
        {
            set { _custaddress = value; }
            get { return _custaddress; }
        }
        private string _contact;
        /// <summary>
        /// 联系人
        /// </summary>
        public string Contact
        {
            set { _contact = value; }
            get { return _contact; }
        }
        private string _contactphone;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string ContactPhone
        {
            set { _contactphone = value; }
            get { return _contactphone; }
        }
        private string _organno;
        /// <summary>
        /// 授权编号
        /// </summary>
        public string OrganNo
        {
            set { _organno = value; }
            get { return _organno; }
        }
        /// <summary>
        /// CreateDate is a DateTime value type, so if never set it reads as DateTime.MinValue
        /// (0001-01-01 00:00:00), not null.
        /// </summary>
        private DateTime _createdate;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate
        {
            set { _createdate = value; }
            get { return _createdate; }
        }
        /// <summary>
        /// Status is free text and separate from the integer OrganStatus further down; the two are
        /// not linked, so changing one leaves the other as it was.
        /// </summary>
        private string _status;
        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            set { _status = value; }
            get { return _status; }
        }
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        private string _appid;
        /// <summary>
        /// 微信公众号AppID 
        /// </summary>
        public string AppID
        {
            set { _appid = value; }
            get { return _appid; }
        }
        /// <summary>
        /// AppSecret and EncodingAESKey are stored and returned verbatim; this class does no
        /// encoding or masking of them.
        /// </summary>
        private string _appsecret;
        /// <summary>
        /// 微信公众号AppSecret
        /// </summary>
        public string AppSecret
        {
            set { _appsecret = value; }
            get { return _appsecret; }
        }
        private string _encodingaeskey;
        /// <summary>
        /// 微信消息加解密Token
        /// </summary>
        public string EncodingAESKey
        {
            set { _encodingaeskey = value; }
            get { return _encodingaeskey; }
        }
        /// <summary>
        /// 是否同步
        /// </summary>
        public int IsSync { get; set; }
        /// <summary>
        /// 授权状态   1:启用  0：未启用
        /// </summary>
        public int OrganStatus { get; set; }
        /// <summary>
        /// 企业授权名称    创建组织可以修改
        /// </summary>
        public string OrganName { get; set; }
        #endregion Model
    }
}
