/*
 * Turns appSettings host entries into base addresses, then joins each one to a fixed route to
 * build URL templates whose {0} is filled in later by a format call. All fields are static and set
 * once, when the type is initialized. C# runs static initializers in the order they are written,
 * so the host fields must stay above the templates that read them.
 */
using System;

namespace JalvaRen.Middleware.Common.WebApi.BaseApi
{
    public class RequestUrl
    {
        /// <summary>
        /// Returns the configured value for key, or defaultValue when the key is missing or blank,
        /// with trailing slashes removed. It returns "" when both are blank.
        /// </summary>
        public static string GetString(string key, string defaultValue)
        {
            string r = "";
            // A missing key gives null, and ?? replaces it with the default.
            string host = System.Configuration.ConfigurationManager.AppSettings[key] ?? defaultValue;
            // A key that is present but blank also falls back to the default. For example, "  "
            // becomes defaultValue.
            if (string.IsNullOrWhiteSpace(host))
            {
                host = defaultValue;
            }
            if (!string.IsNullOrWhiteSpace(host))
            {
                r = host.TrimEnd(new char[] { '/', '\\' });
            }
            return r;
        }

        /// <summary>
        /// These host fields must come before the templates. A host field declared after a template
        /// would still be null when that template is built, and the template would hold only its
        /// path.
        /// </summary>
        public static string _baseUrl = GetString("BaseApiHost", "");
        private static string _baseJobUrl = GetString("BaseApiJobHost", "");
        private static string _flowUrl = GetString("FlowApiHost", "");
        private static string _supplyUrl = GetString("SupplyApiHost", "");
        private static string _pdaUrl = GetString("PDAApiHost", "");
        public static string _merchantassistantUrl = GetString("MerchantAssistantApiHost", "https://shopservice.example");
        private static string _selfServiceUrl = GetString("SelfServiceShopping", "");
        private static string _retailFlowUrl = GetString("RetailFlowApiHost", "");
        private static string _erpUrl = GetString("ERPUrlHost", "");
        private static string _currencyreport = GetString("CurrencyReport", "");
        private static string _wptUrl = GetString("WPTApiHost", "https://retail.example");
        private static string _loanApiUrl = GetString("LoanApiHost", "");
        private static string _MerchantAssistantApi = GetString("MerchantAssistantApiHost", "https://shopservice.example");
        public static string _LogUploadApiHost = GetString("LogUploadApiHost", "");

        /// <summary>
        /// When a host is empty, its templates are just relative paths such as
        /// "/api/base/UpCompatible/{0}".
        /// </summary>
        public static string UpCompatibleSync = _baseUrl + "/api/base/UpCompatible/{0}";
        
        public static string PDASync = _pdaUrl + "/api/PDA/PDAApi/{0}";
        public static string SupplyBase = _supplyUrl + "/api/base/CloudSupply/{0}";
        public static string SupplySync = _supplyUrl + "/api/CloudSupply/SyncOrder/{0}";
        public static string TcpCommandBase = _baseUrl + "/api/base/TcpCommand/{0}";
        public static string ClientSync = _baseUrl + "/api/base/ClientSync/{0}";
        /// <summary>
        /// Same route as ClientSync, but on the separately configured job host.
        /// </summary>
        public static string ClientJobSync = _baseJobUrl + "/api/base/ClientSync/{0}";
        public static string BaseManage = _baseUrl + "/api/base/manage/{0}";
        public static string SelfService = _selfServiceUrl + "/api/base/SelfService/{0}";
        public static string DataSync = _flowUrl + "/api/flow/DataSync/{0}";
        public static string CustSync = _flowUrl + "/api/flow/CustSync/{0}";
        public static string SelfServiceShoppingZzgData = _selfServiceUrl + "/api/miniprogram/ZzgDataApi/{0}";
        public static string SelfServiceShoppingAPP = _selfServiceUrl + "/api/miniprogram/APP/{0}";
        public static string RetailCustSync = _retailFlowUrl + "/api/RetailFlow/CustSync/{0}";
        public static string RetailDataSync = _retailFlowUrl + "/api/RetailFlow/DataSync/{0}";
        public static string LoanDataApi = _loanApiUrl + "/api/loan/uploader/{0}";
        public static string FinancePlusLoanDataApi = _loanApiUrl + "/api/loan/FinancePlus/{0}";
        public static string General = _baseUrl + "/api/base/General/{0}";
        public static string ERPMsgUrl = _erpUrl + "/api/ERPApi/MessagePush/{0}";
        public static string MerchantAssistant = _merchantassistantUrl + "/api/MerchantAssistantApi/MerchantAssistant/{0}";
        public static string SummaryRecordSync = _currencyreport + "/api/CurrencyReport/SummaryRecord/{0}";
        public static string JDShopingApi = _pdaUrl + "/api/MerchantAssistantApi/JDOrder/{0}";
        public static string MerchantAssistant2 = _merchantassistantUrl + "/api/MerchantAssistantApi/MerchantAssistant2/{0}";
        public static string WPT = _wptUrl + "/api/mall/Order/{0}";
        public static string MerchantAssistantCallBack = _merchantassistantUrl + "/api/MerchantAssistantApi/MerchantAssistantCallBack/{0}";

    }
}
