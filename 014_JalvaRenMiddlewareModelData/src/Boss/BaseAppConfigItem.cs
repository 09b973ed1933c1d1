/*
 * Describes one product entry of the application configuration: which product it is, where its
 * script and SQL resources live, which jobs and features to load, and how often the jobs run.
 * Every property is a DataMember, so DataContractSerializer reads and writes all of them under
 * their own property names. A member that is absent from the input keeps its default of null,
 * false or 0. Instances arrive as elements of BaseAppConfigModel.ItemList.
 */
using System.Runtime.Serialization;
namespace JalvaRen.Middleware.Model.Data.Boss
{
    [DataContract]
    public class BaseAppConfigItem
    {
        /// <summary>
        /// An int product code, which can be compared with the int ProductItem constants in this
        /// namespace (values 0 to 4).
        /// </summary>
        [DataMember]
        public int ProductItemType { get; set; }
        [DataMember]
        public string ProductCode { get; set; }
        /// <summary>
        /// The members ending in Url or Script are plain strings and nothing here checks their
        /// form, so a missing entry reaches callers as null.
        /// </summary>
        [DataMember]
        public string ScriptUrl { get; set; }
        [DataMember]
        public string MainShopScriptUrl { get; set; }
        [DataMember]
        public string NewScriptUrl { get; set; }
        [DataMember]
        public string QueryOfflineBranchInfoSqlUrl { get; set; }
        [DataMember]
        public string SelectBranchTypeSqlUrl { get; set; }
        [DataMember]
        public string SelectBranchNoSqlUrl { get; set; }
        [DataMember]
        public string InsertUpdateSeriaNoSqlUrl { get; set; }
        [DataMember]
        public string SelectOrganNoSqlUrl { get; set; }
        [DataMember]
        public string ProductIconUrl { get; set; }
        [DataMember]
        public string ProductName { get; set; }
        /// <summary>
        /// The bool switches such as this one are false when absent, so a feature stays off unless
        /// the configuration sets it.
        /// </summary>
        [DataMember]
        public bool IsLoad { get; set; }
        [DataMember]
        public bool IsSummaryJob { get; set; }
        [DataMember]
        public string SummaryJobType { get; set; }
        /// <summary>
        /// The interval settings are plain ints and no unit is fixed here. An omitted value arrives
        /// as 0, which callers must handle before they use it as a period.
        /// </summary>
        [DataMember]
        public int SummaryJobInterval { get; set; }
        /// <summary>
        /// Unlike the Is-prefixed bool switches, this flag is an int, so callers test it as a
        /// number rather than as true or false.
        /// </summary>
        [DataMember]
        public int IsStartDataCollectClientConsole { get; set; }
        [DataMember]
        public int ScreenSummaryInterval { get; set; }
        [DataMember]
        public int NewSummaryJobInterval { get; set; }
        [DataMember]
        public int ByBranchNoInterval { get; set; }
        /// <summary>
        /// The four row-version members are strings like the script members, and this class does
        /// not interpret their content.
        /// </summary>
        [DataMember]
        public string QueryMaxRowVersion { get; set; }
        [DataMember]
        public string QueryCountRowVersion { get; set; }
        [DataMember]
        public string QueryRowVersionTimestamp { get; set; }
        [DataMember]
        public string InsertUpdateRowVersionTimestamp { get; set; }
        [DataMember]
        public string CloudOrderScriptUrl { get; set; }
        [DataMember]
        public string ERPScripUrl { get; set; }
        [DataMember]
        public string CurrencyReportScript { get; set; }
        [DataMember]
        public string VisualizationReportScript { get; set; }
        [DataMember]
        public bool IsMessage { get; set; }
        [DataMember]
        public string CloudOrderAllAccountIdSqlUrl { get; set; }
        [DataMember]
        public string DeleteSerialNo { get; set; }
        [DataMember]
        public string CheckVersionSqlUrl { get; set; }
        [DataMember]
        public bool IsLoadWXDWT { get; set; }
        [DataMember]
        public bool IsLoadDWT { get; set; }
        [DataMember]
        public bool IsLoadCloudSupplyChain { get; set; }
        [DataMember]
        public bool IsLoadSelfShop { get; set; }
        [DataMember]
        public bool IsLoadZzg { get; set; }
        [DataMember]
        public string CloudSupplyScriptUrl { get; set; }
        [DataMember]
        public string LoanDataScript { get; set; }
        [DataMember]
        public string XdlLoanDataScript { get; set; }
        [DataMember]
        public string FinanceLoanDataScript { get; set; }
        [DataMember]
        public bool IsLoadPdaTempTableClearJob { get; set; }
        [DataMember]
        public string RetailIsSync { get; set; }
        [DataMember]
        public string InsertUpdateCustNoUrl { get; set; }
        [DataMember]
        public bool NewBossJob { get; set; }
        [DataMember]
        public string ScreenJob { get; set; }
        [DataMember]
        public string CurrencyScript { get; set; }
        [DataMember]
        public string CloudOrderBusiness { get; set; }
        [DataMember]
        public string CloudOrderBusinessDI { get; set; }
        [DataMember]
        public string CloudOrderBusinessPI { get; set; }
        [DataMember]
        public string CloudOrderBusinessPO { get; set; }
        [DataMember]
        public string CloudOrderBusinessPQ { get; set; }
        [DataMember]
        public string CloudOrderBusinessYH { get; set; }
        [DataMember]
        public string CloudOrderBusinessDS { get; set; }
    }
}
