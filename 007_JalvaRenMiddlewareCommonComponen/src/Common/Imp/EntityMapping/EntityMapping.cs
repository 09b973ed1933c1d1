/*
 * Builds entity objects from data reader rows, DataTable rows or name/value dictionaries by
 * matching names to public writable instance properties, ignoring case. Create hands out one
 * shared EntityMapping per EntityMappingEnum value, and each instance caches the property table of
 * every type it maps. For reader input, a column-index-to-property map is built once per result
 * set and reused for each row. Each value then passes through SetValue and ConvertValue, which are
 * virtual so subclasses can change conversion. Null, DBNull and values that fail to convert leave
 * the property at its default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Reflection;

namespace JalvaRen.Middleware.Common.Component.Common.Imp.EntityMapping
{
    /// <summary>
    /// 实体映射池的种类：MS为普通SQL Server库，PDA为手持终端库，MerchantAssistant为商家助手库
    /// </summary>
    public enum EntityMappingEnum
    {
        MS = 0,
        PDA = 1,
        MerchantAssistant = 2
    }

    /// <summary>
    /// 把数据读取器的行或输出参数映射为实体：列名与公共可写属性名按不区分大小写匹配，
    /// 值转换为属性类型；DBNull和转换不了的值留默认值；DateTime写入string属性时格式为yyyy-MM-dd HH:mm:ss。
    /// 每种映射池一个实例，各自缓存类型的属性表。
    /// </summary>
    public class EntityMapping
    {
        /// <summary>
        /// Shared across threads and guarded by locking the dictionary itself in Create.
        /// </summary>
        private static readonly Dictionary<EntityMappingEnum, EntityMapping> _pool = new Dictionary<EntityMappingEnum, EntityMapping>();
        /// <summary>
        /// Per instance, so each pool kind builds its own property tables; guarded by locking it in
        /// GetProperties.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<string, PropertyInfo>> _propCache = new Dictionary<Type, Dictionary<string, PropertyInfo>>();

        protected EntityMapping(EntityMappingEnum mappingType)
        {
            MappingType = mappingType;
        }

        public EntityMappingEnum MappingType { get; private set; }

        public static EntityMapping Create(EntityMappingEnum mappingType)
        {
            lock (_pool)
            {
                EntityMapping mapping;
                if (!_pool.TryGetValue(mappingType, out mapping))
                {
                    mapping = new EntityMapping(mappingType);
                    _pool.Add(mappingType, mapping);
                }
                return mapping;
            }
        }

        /// <summary>
        /// 依次把读取器的每个结果集映射为types中对应类型的List&lt;T&gt;；结果集少于types时其余为空列表
        /// </summary>
        public virtual object[] DbEntityMap(DbDataReader reader, Type[] types)
        {
            object[] result = new object[types.Length];
            bool hasResult = true;
            for (int i = 0; i < types.Length; i++)
            {
                // Creates a List<T> for types[i] through reflection, so one non-generic loop can
                // fill lists of different element types.
                System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(types[i]));
                if (hasResult)
                {
                    // Built once per result set, so name lookups are not repeated for each row.
                    Dictionary<int, PropertyInfo> columnMap = GetColumnMap(reader, types[i]);
                    while (reader.Read())
                    {
                        list.Add(MapRecord(reader, types[i], columnMap));
                    }
                    // Once NextResult returns false, the remaining types skip the reader and get
                    // empty lists; three types over a reader with two result sets give two filled
                    // lists and one empty one.
                    hasResult = reader.NextResult();
                }
                result[i] = list;
            }
            return result;
        }

        /// <summary>
        /// 把读取器当前结果集的每一行映射为T
        /// </summary>
        public virtual List<T> DbEntityMap<T>(DbDataReader reader) where T : class
        {
            List<T> list = new List<T>();
            Type type = typeof(T);
            Dictionary<int, PropertyInfo> columnMap = GetColumnMap(reader, type);
            while (reader.Read())
            {
                list.Add((T)MapRecord(reader, type, columnMap));
            }
            return list;
        }

        /// <summary>
        /// 把名称→值映射为T；名称前的@被忽略(存储过程输出参数名)
        /// </summary>
        public virtual T EntityMap<T>(Dictionary<string, object> values) where T : class
        {
            Type type = typeof(T);
            // T needs a public parameterless constructor, otherwise Activator.CreateInstance
            // throws.
            T entity = (T)Activator.CreateInstance(type);
            Dictionary<string, PropertyInfo> props = GetProperties(type);
            foreach (KeyValuePair<string, object> item in values)
            {
                PropertyInfo prop;
                // All leading @ signs are stripped before the case-insensitive lookup, so
                // "@OrderNo" fills OrderNo; null keys and unknown names are skipped.
                if (item.Key != null && props.TryGetValue(item.Key.TrimStart('@'), out prop))
                {
                    SetValue(entity, prop, item.Value);
                }
            }
            return entity;
        }

        /// <summary>
        /// 把DataTable的每一行映射为T
        /// </summary>
        public virtual List<T> DataTableMap<T>(DataTable table) where T : class
        {
            List<T> list = new List<T>();
            // The reader is disposed here; the returned list does not depend on it.
            using (DataTableReader reader = table.CreateDataReader())
            {
                list.AddRange(DbEntityMap<T>(reader));
            }
            return list;
        }

        private Dictionary<int, PropertyInfo> GetColumnMap(IDataRecord reader, Type type)
        {
            Dictionary<string, PropertyInfo> props = GetProperties(type);
            Dictionary<int, PropertyInfo> columnMap = new Dictionary<int, PropertyInfo>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                PropertyInfo prop;
                // When two columns match the same property, such as "Id" and "ID", only the first
                // column index is kept.
                if (props.TryGetValue(reader.GetName(i), out prop) && !columnMap.ContainsValue(prop))
                {
                    columnMap.Add(i, prop);
                }
            }
            return columnMap;
        }

        private object MapRecord(IDataRecord reader, Type type, Dictionary<int, PropertyInfo> columnMap)
        {
            object entity = Activator.CreateInstance(type);
            foreach (KeyValuePair<int, PropertyInfo> col in columnMap)
            {
                SetValue(entity, col.Value, reader.GetValue(col.Key));
            }
            return entity;
        }

        private Dictionary<string, PropertyInfo> GetProperties(Type type)
        {
            lock (_propCache)
            {
                Dictionary<string, PropertyInfo> props;
                if (!_propCache.TryGetValue(type, out props))
                {
                    props = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
                    foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        // Read-only properties and indexers are left out; if two properties share
                        // a name ignoring case, the first one reflection returns wins.
                        if (prop.CanWrite && prop.GetIndexParameters().Length == 0 && !props.ContainsKey(prop.Name))
                        {
                            props.Add(prop.Name, prop);
                        }
                    }
                    _propCache.Add(type, props);
                }
                return props;
            }
        }

        protected virtual void SetValue(object entity, PropertyInfo prop, object value)
        {
            // Skipping null and DBNull leaves whatever value the constructor set.
            if (value == null || value == DBNull.Value)
            {
                return;
            }
            // Any exception from conversion or the setter is swallowed, so one bad value leaves
            // that property unchanged instead of failing the whole row.
            try
            {
                prop.SetValue(entity, ConvertValue(value, prop.PropertyType), null);
            }
            catch
            {
            }
        }

        protected virtual object ConvertValue(object value, Type targetType)
        {
            // A Nullable target converts to its underlying type, so a long value for an int?
            // property is converted to int.
            Type type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type == typeof(string))
            {
                if (value is DateTime)
                {
                    // A DateTime going into a string property becomes 24-hour text to the second,
                    // with no time zone, whatever the current culture.
                    return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
                }
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (type.IsEnum)
            {
                // Text parses by member name ignoring case, so "paid" gives Paid; numbers map by
                // value, so 2 gives the member whose value is 2.
                return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, value);
            }
            if (type == typeof(Guid))
            {
                // The value is converted through its text form, so a Guid stored as a string
                // parses here.
                return new Guid(value.ToString());
            }
            if (type == typeof(bool) && value is string)
            {
                string s = ((string)value).Trim();
                // The text is trimmed first: " 1 " and "True" give true, and any other text gives
                // false.
                return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
            }
            // Blank text going into a value type gives that type's default, so "" for an int
            // property gives 0 instead of a conversion error.
            if (value is string && string.IsNullOrWhiteSpace((string)value) && type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            // Remaining cases go through IConvertible with the invariant culture, so "12.5"
            // becomes decimal 12.5 regardless of the machine's decimal separator; a failure here
            // is swallowed by SetValue.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
