/*
 * These are data carriers for branch records and a checkout request, with no behavior of their
 * own. In BranchInfoReponse most properties read and write a private field one to one, with no
 * checks or conversions, so whatever a caller sets comes back unchanged. ZiZhuShouYinReq bundles a
 * customer and branch with one PayAccountCode, a list of BagsItemInfo and a list of
 * ZzgZfBranchInfo. PayAccountCodeRequest carries only a CustId and BranchNo pair. Nothing here
 * validates, copies or links these objects, so keeping them consistent is up to the code that
 * fills them.
 */
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA.Synchronize
{
    /// <summary>
    /// 门店档案
    /// </summary>
    public class BranchInfoReponse
    {

        #region Members
        
           /// <summary>
           /// These backing fields start at their type defaults: 0 for _custid, null for the
           /// strings and DateTime.MinValue for _createdate. An unfilled record therefore returns
           /// those values instead of throwing.
           /// </summary>
           private int _custid;
        
           private string _branchid;
        
           private string _branchname;
        
           private string _branchtype;
        
           private string _branchaddress;
        
           private string _contact;
        
           private string _contactphone;
        
           /// <summary>
           /// _branchlon and _branchlat hold coordinates as text, apart from the decimal Longitude
           /// and Latitude properties further down. Setting one pair never updates the other, so
           /// code that reads both must fill both.
           /// </summary>
           private string _branchlon;
        
           private string _branchlat;
        
           private string _countryid;
        
           private string _provinceid;
        
           private string _cityid;
        
           private string _status;
        
           /// <summary>
           /// If CreateDate is never set it stays DateTime.MinValue, which a date comparison treats
           /// as the earliest possible date rather than as missing.
           /// </summary>
           private DateTime _createdate;
        
           /// <summary>
           /// _serialno backs SerialNo, which is separate from ProductSerialNo further down, and
           /// each value is stored on its own.
           /// </summary>
           private string _serialno;
        
           private string _dogid;
        
           private string _versionno;
        
           private string _branchDescription;

            /// <summary>
            /// 支付第三方API接口所需码商号
            /// </summary>
        public string MchCode { get;set; }

        /// <summary>
        /// 支付第三方API接口所需
        /// </summary>
        public string MchKey { get;set; }

        /// <summary>
        /// 会员企业内码  
        /// </summary>
        public int CustId
        {
            // CustId is an int, so an unset value reads 0 rather than null, and a reader cannot
            // tell an unset id from one set to 0.
            get
            {
                return _custid;
            }
            set
            {
                _custid = value;
            }
        }
        
        /// <summary>
        /// 门店内码  
        /// </summary>
        public string BranchId
        {
            // BranchId is a string here, while PayAccountCodeRequest, PayAccountCode and
            // BagsItemInfo identify a branch by BranchNo. This type has no BranchNo, so any
            // mapping between the two is not done by it.
            get
            {
                return _branchid;
            }
            set
            {
                _branchid = value;
            }
        }
        
        /// <summary>
        /// 门店名称  
        /// </summary>
        public string BranchName
        {
            get
            {
                return _branchname;
            }
            set
            {
                _branchname = value;
            }
        }
        
        /// <summary>
        /// 门店类型  
        /// </summary>
        public string BranchType
        {
            get
            {
                return _branchtype;
            }
            set
            {
                _branchtype = value;
            }
        }
        
        /// <summary>
        /// 门店地址  
        /// </summary>
        public string BranchAddress
        {
            get
            {
                return _branchaddress;
            }
            set
            {
                _branchaddress = value;
            }
        }
        
        /// <summary>
        /// 联系人  
        /// </summary>
        public string Contact
        {
            get
            {
                return _contact;
            }
            set
            {
                _contact = value;
            }
        }
        
        /// <summary>
        /// 联系方式  
        /// </summary>
        public string ContactPhone
        {
            get
            {
                return _contactphone;
            }
            set
            {
                _contactphone = value;
            }
        }
        
        /// <summary>
        /// 门店经度  
        /// </summary>
        public string BranchLon
        {
            get
            {
                return _branchlon;
            }
            set
            {
                _branchlon = value;
            }
        }
            
        /// <summary>
        /// 门店纬度  
        /// </summary>
        public string BranchLat
        {
            get
            {
                return _branchlat;
            }
            set
            {
                _branchlat = value;
            }
        }
        
        /// <summary>
        /// 国家内码  
        /// </summary>
        public string CountryId
        {
            get
            {
                return _countryid;
            }
            set
            {
                _countryid = value;
            }
        }
        
        /// <summary>
        /// 省份内码  
        /// </summary>
        public string ProvinceId
        {
            get
            {
                return _provinceid;
            }
            set
            {
                _provinceid = value;
            }
        }
        
        /// <summary>
        /// 城市内码  
        /// </summary>
        public string CityId
        {
            get
            {
                return _cityid;
            }
            set
            {
                _cityid = value;
            }
        }
        
        /// <summary>
        /// 状态  
        /// </summary>
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }
        
        /// <summary>
        /// 建立时间  
        /// </summary>
        public DateTime CreateDate
        {
            get
            {
                return _createdate;
            }
            set
            {
                _createdate = value;
            }
        }
            
        /// <summary>
        /// 门店设备序列号  
        /// </summary>
        public string SerialNo
        {
            get
            {
                return _serialno;
            }
            set
            {
                _serialno = value;
            }
        }
        
        /// <summary>
        /// 门店软件狗号  
        /// </summary>
        public string DogId
        {
            get
            {
                return _dogid;
            }
            set
            {
                _dogid = value;
            }
        }
        
        /// <summary>
        /// 版本号（用于数据同步）  
        /// </summary>
        public string VersionNo
        {
            // VersionNo is stored as a string with no comparison or increment here, so ordering
            // versions is left to whoever reads it.
            get
            {
                return _versionno;
            }
            set
            {
                _versionno = value;
            }
        }
        public string BranchDescription
        {
            get
            {
                return _branchDescription;
            }
            set
            {
                _branchDescription = value;
            }
        }
        /// <summary>
        /// 经度
        /// </summary>
        public decimal Longitude { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public decimal Latitude { get; set; }
        /// <summary>
        /// Province and City are auto-properties with no link to ProvinceId and CityId above, so a
        /// record can hold a name that does not match its id.
        /// </summary>
        public string Province { get; set; }
        public string City { get; set; }
        /// <summary>
        /// UploadStatus accepts any int and defaults to 0, and the setter does no range check.
        /// </summary>
        private int _uploadStatus;
        /// <summary>
        /// 同步状态
        /// </summary>
        public int UploadStatus
        {
            get
            {
                return _uploadStatus;
            }
            set
            {
                _uploadStatus = value;
            }
        }
        
        /// <summary>
        /// OrganNo, ProductSerialNo and PayId are each backed by a field declared just before them.
        /// Reading one returns exactly the last value set, or null.
        /// </summary>
        private string _organNo;
        /// <summary>
        /// 组织机构码
        /// </summary>
        public string OrganNo
        {
            get
            {
                return _organNo;
            }
            set
            {
                _organNo = value;
            }
        }


        

        private string _productSerialNo;
        /// <summary>
        /// 授权序列号
        /// </summary>
        public string ProductSerialNo
        {
            get
            {
                return _productSerialNo;
            }
            set
            {
                _productSerialNo = value;
            }
        }


        
        private string _payId;
        /// <summary>
        /// 金账户号
        /// </summary>
        public string PayId
        {
            get
            {
                return _payId;
            }
            set
            {
                _payId = value;
            }
        }
        /// <summary>
        /// 同步结果状态,1:已存在，2：添加成功
        /// </summary>
        public int SynStatus { get; set; }
        #endregion
    }

    /// <summary>
    /// 获取有效的支付账户NO
    /// </summary>
    public class PayAccountCodeRequest
    {
        /// <summary>
        /// Only CustId and BranchNo are carried, and if a caller leaves them unset they stay 0 and
        /// null with nothing here rejecting that.
        /// </summary>
        public int CustId { get; set; }
        public string BranchNo { get; set; }
    }


    /// <summary>
    /// This request names its branch by BranchId, while the nested PayAccountCode and each
    /// BagsItemInfo carry their own CustId and BranchNo. No member keeps these values in step.
    /// </summary>
    public class ZiZhuShouYinReq
    {
        public int CustId { get; set; }
        public string BranchId { get; set; }

        /// <summary>
        /// payAccountCode is a single object that stays null until assigned, so its switches and
        /// LinkingFLag can be reached only after it is set.
        /// </summary>
        public PayAccountCode payAccountCode { get; set; }

        /// <summary>
        /// Neither list has an initializer, so bagsItemInfoList and SelfBranch are both null until
        /// assigned and should be iterated only after a null check.
        /// </summary>
        public List<BagsItemInfo> bagsItemInfoList { get; set; }
        /// <summary>
        /// 查询哪些门店支持自助收银标志位
        /// </summary>
        public List<ZzgZfBranchInfo> SelfBranch { get; set; }
    }

    /// <summary>
    /// PayAccountCode mixes int ids with string switches. ShopPingBagSwitch and ZzgFhCheckSwitch
    /// hold text such as "0" or "1" and default to null, while LinkingFLag is an int whose default
    /// of 0 matches its documented not-bound state.
    /// </summary>
    public class PayAccountCode
    {
        /// <summary>
        /// 主码
        /// </summary>
        public int PayAccountCodeId { get; set; }

        /// <summary>
        /// 商户码
        /// </summary>
        public int CustId { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        ///  绑定的支付主机ID
        /// </summary>
        public int PayAccountSetId { get; set; }

        /// <summary>
        /// 收银员编号
        /// </summary>
        public string CashierNo { get; set; }

        /// <summary>
        /// 收银员姓名
        /// </summary>
        public string CashierName { get; set; }

        /// <summary>
        /// 收银机编码
        /// </summary>
        public string CashNo { get; set; }

        /// <summary>
        ///  购物袋开关（0为关闭1为开启)
        /// </summary>
        public string ShopPingBagSwitch { get; set; }

        /// <summary>
        /// 支付宝人工复核开关（0为关闭1为开启)
        /// </summary>
        public string ZzgFhCheckSwitch { get; set; }

        /// <summary>
        /// 是否绑定支付账户标志  (0为没绑定成功, 1为绑定成功，2为撤销绑定成功)
        /// </summary>
        public int LinkingFLag { get; set; }
    }

    /// <summary>
    /// Each BagsItemInfo stores its own decimal Price along with its own CustId and BranchNo. A
    /// list can therefore mix items from different branches or customers without anything here
    /// flagging it.
    /// </summary>
    public class BagsItemInfo
    {
        /// <summary>
        /// 商品货号
        /// </summary>
        public string ItemSubNo { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        public int CustId { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string ItemSize { get; set; }

        /// <summary>
        /// 单位编码
        /// </summary>
        public string UnitNo { get; set; }
    }
}
