/*
 * Parameters for an offline report call. They cover a data type, a date range given as strings,
 * branch, class and type selectors, several flags, numeric level and day counts, a sale price, an
 * item number and an operation type. The flags are strings rather than bools, so their allowed
 * values are set by the receiver, not by this class. The int and decimal members default to 0 when
 * they are not set, which a receiver cannot tell apart from an explicit 0.
 */
namespace JalvaRen.Middleware.Model.Data.CurrencyReport
{
    /// <summary>
    /// The class is named CallOfflineDTO with an upper-case DTO, and code must use that spelling
    /// because C# type names are case-sensitive.
    /// </summary>
    public class CallOfflineDTO
    {
        /// <summary>
        /// *1319
        /// </summary>
        public string DataType { get; set; }
        /// <summary>
        /// *1319
        /// </summary>
        public string AdtFrom { get; set; }
        /// <summary>
        /// *1319
        /// </summary>
        public string AdtTo { get; set; }
        /// <summary>
        /// *1319
        /// </summary>
        public string AsBranchno { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string AsClsno { get; set; }
        /// <summary>
        /// *1319
        /// </summary>
        public string AsType { get; set; }
        /// <summary>
        /// *1319
        /// </summary>
        public int AsClsLevel { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string PassFlag { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string AsFlag { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string DateFlag { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string GroupFlag { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string ItemClsno { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string TempFlag { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public int Level_Num { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public int Li_Day { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string BranchFlag { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string TypeFlag { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string ItemNo { get; set; }
        /// <summary>
        /// 1319
        /// </summary>
        public string OperType { get; set; }
    }
}
