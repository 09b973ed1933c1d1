/*
 * Lists the upload type names as string constants and defines a request that carries a Flag string
 * with a Version string.
 */
using System;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// Each value equals its field name; vipinfo, tableinfo, inoutflow and foodstock also spell
    /// class names in this namespace.
    /// </summary>
    public class DataUploadType
    {
        public static readonly string vipinfo = "vipinfo";
        public static readonly string tableinfo = "tableinfo";
        public static readonly string inoutflow = "inoutflow";
        public static readonly string foodstock = "foodstock";
        public static readonly string bill = "bill";
        public static readonly string bill0 = "bill0";
        public static readonly string xddbill = "xddbill";
        public static readonly string xddbill0 = "xddbill0";
        public static readonly string vipreport = "vipreport";
    }

    /// <summary>
    /// Flag and Version are free strings; nothing here ties Flag to the DataUploadType values.
    /// </summary>
    public class UploadVersionRequest
    {
        public string Flag { get; set; }
        public string Version { get; set; }
    }
}
