/*
 * Thin wrappers over Newtonsoft.Json with default settings, plus an extension that turns the first
 * DataTable row into a JObject.
 */
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// JSON序列化(Newtonsoft.Json默认设置)
    /// </summary>
    public static class JsonHelper
    {
        public static string JsonConvertSerialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 空串或null得到default(T)
        /// </summary>
        public static T JsonConvertDeserialize<T>(this string json)
        {
            // Whitespace-only text also gives default(T), which is null for a class or 0 for int;
            // invalid JSON still throws.
            return string.IsNullOrWhiteSpace(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 表的第一行转为JObject(列名为属性名)；表为null或没有行时返回null
        /// </summary>
        public static JObject FirstOrDefaultToJObject(this DataTable table)
        {
            if (table == null || table.Rows.Count == 0)
            {
                return null;
            }
            JObject obj = new JObject();
            DataRow row = table.Rows[0];
            foreach (DataColumn col in table.Columns)
            {
                // Only the first row is read; DBNull becomes JSON null, and other values go
                // through JToken.FromObject.
                obj[col.ColumnName] = row[col] == System.DBNull.Value ? JValue.CreateNull() : JToken.FromObject(row[col]);
            }
            return obj;
        }
    }
}
