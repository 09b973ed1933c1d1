/*
 * Defines flat result shapes for branch, cashier and item lookups, each a set of public
 * auto-properties with no shared state. Only SsPrGetItemDetail adds logic: item_size turns the
 * literal text null into an empty string, and count is computed from sale_qty.
 */
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA
{
    public class DownStamp
    {
        public string row_version { get; set; }
    }

    public class SsPrGetBranchInfo
    {
        public string ret { get; set; }
        public string msg { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
    }

    public class SsPrGetCashier
    {
        public string cashier_no { get; set; }
        public string cashier_name { get; set; }
        public string cashier_pw { get; set; }
        public string spec_flag { get; set; }
    }

    public class SsPrGetCashierList
    {
        public string cashier_no { get; set; }
        public string cashier_name { get; set; }
    }

    public class SsPrGetCashlist
    {
        /// <summary>
        /// Stays null until a caller assigns a list.
        /// </summary>
        public List<string> cashnolist { get; set; }
    }

    public class SsPrGetItemDetail
    {
        public string ret { get; set; }
        public string msg { get; set; }
        public string item_no { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string unit_no { get; set; }

        private string _item_size;

        public string item_size
        {
            get
            {
                // IsNullOrWhiteSpace runs first, so ToLower is never called on null. A value such
                // as "NULL" or "Null" returns "", while null, empty or whitespace values pass
                // through unchanged.
                if (!string.IsNullOrWhiteSpace(_item_size) && _item_size.ToLower() == "null")
                {
                    return "";
                }
                else { return _item_size; }
            }
            set { _item_size = value; }
        }
        public string source_price { get; set; }
        public string sale_price { get; set; }
        public string spec_flag { get; set; }
        public string spec_flowid { get; set; }
        public decimal deduct_rate { get; set; }
        public string res_item { get; set; }
        public decimal sale_qty { get; set; }
        public decimal res_amt { get; set; }
        public decimal min_saleprice { get; set; }
        public string item_clsno { get; set; }
        public string IsDiscout { get; set; }
        public string count
        {
            get
            {
                // A zero sale_qty reports "1", and any other value reports its own text, so a
                // sale_qty of 3 gives "3".
                return (sale_qty == 0) ? ("1") : sale_qty.ToString();
            }
            // Assignments are discarded, so count always reflects sale_qty.
            set
            {
            }
        }

    }
}
