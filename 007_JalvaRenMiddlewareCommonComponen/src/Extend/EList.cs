/*
 * Converts between object sequences and DataTable by reflecting over public instance properties.
 * The AsDataTable overloads build one column per property, unwrap Nullable<T> to T and store null
 * values as DBNull. The second overload takes its columns from another type and fills only the
 * names that match. DataTableToList works in the other direction: it creates one T per row,
 * matches columns to properties by name while ignoring case and underscores, and uses To to
 * convert each cell to the property's type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Common.Component.Extend
{
    public static class EList
    {
        /// <summary>
        /// Columns come from the runtime type of the first element, so every element must have
        /// those properties. An empty sequence gives a table with no columns. The sequence is
        /// enumerated once by Count, once by FirstOrDefault and once by the fill loop.
        /// </summary>
        public static DataTable AsDataTable<T>(this System.Collections.Generic.IEnumerable<T> list) where T : class
        {
            var dt = new DataTable("tblOutput");
            if (list.Count() == 0)
                return dt;
            var props = list.FirstOrDefault().GetType()
                                .GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var prop in props)
            {
                Type t = prop.PropertyType;
                // DataTable does not accept Nullable<T> column types, so an int? property becomes
                // an int column, and its null values are stored as DBNull below.
                if (t.IsGenericType && t.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    t = t.GetGenericArguments()[0];
                }
                dt.Columns.Add(prop.Name, t);
            }
            foreach (var item in list)
            {
                var dr = dt.NewRow();
                foreach (var prop in props)
                {
                    var value = prop.GetValue(item, null) ?? DBNull.Value;
                    dr[prop.Name] = value;
                }
                dt.Rows.Add(dr);
            }
            return dt;

        }


        /// <summary>
        ///  支持只生成类型中有的列
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="tagType">列的顺序受该类型影响</param>
        /// <returns></returns>
        public static DataTable AsDataTable<T>(this System.Collections.Generic.IEnumerable<T> list, Type tagType) where T : class
        {
            var dt = new DataTable("tblOutput");
            if (list.Count() == 0)
                return dt;
            // Sorting by MetadataToken gives a column order taken from tagType's metadata, not the
            // unspecified order that GetProperties returns.
            var tagProps = tagType.GetProperties(BindingFlags.Public | BindingFlags.Instance).OrderBy((PropertyInfo x) => x.MetadataToken).ToArray();
            foreach (var prop in tagProps)
            {
                Type t = prop.PropertyType;
                if (t.IsGenericType && t.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    t = t.GetGenericArguments()[0];
                }
                dt.Columns.Add(prop.Name, t);
            }

            // Values come from the item's own properties. A property with no column in tagType is
            // skipped, and a tagType column that matches no item property stays DBNull in every
            // row.
            var props = list.FirstOrDefault().GetType()
                                                 .GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var item in list)
            {
                var dr = dt.NewRow();
                foreach (var prop in props)
                {
                    if (dt.Columns.Contains(prop.Name))
                    {
                        var value = prop.GetValue(item, null) ?? DBNull.Value;
                        dr[prop.Name] = value;
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;

        }


        /// <summary>
        /// DataTable转化为List
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> DataTableToList<T>(this DataTable dt)
        {
            // T needs a public parameterless constructor for Activator.CreateInstance below.
            List<T> list = new List<T>();
            Type type = typeof(T);
            foreach (DataRow drItem in dt.Rows)
            {
                T item_t = (T)Activator.CreateInstance(type);
                //遍历propertys列表
                foreach (PropertyInfo pi in type.GetProperties())
                {
                    //遍历DataTable中的列表
                    foreach (DataColumn dc in dt.Columns)
                    {
                        //忽略大小写和忽略下划线(表列不能用大小写区分)
                        if (string.Compare(dc.ColumnName.Replace("_", ""), pi.Name.Replace("_", ""), true) == 0)
                        {
                            //转换时，需要注意值类型的转换
                            pi.SetValue(item_t, To(drItem[dc], pi.PropertyType), null);
                            // Only the first matching column feeds a property. For example,
                            // columns USER_NAME and UserName both match property UserName, and
                            // whichever comes first in dt.Columns wins.
                            break;
                        }
                    }
                }
                list.Add(item_t);
            }
            return list;
        }

        /// <summary> 类型转换
        /// </summary>
        /// <param name="value"></param>
        /// <param name="conversionType"></param>
        /// <returns></returns>
        private static object To(this object value, Type conversionType)
        {
            // DBNull becomes null whatever the target type; every other value goes through one of
            // the branches below.
            try
            {
                //如果属性值为空，则直接返回(这时候会抛出异常，因为value.ToString()报错)
                if (value is DBNull)
                {
                    return null;
                }
                //如果是可空类型
                if (conversionType.IsGenericType && conversionType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    //如果类型为空
                    if (value == null)
                    {
                        return null;
                    }
                    //通过NullableConverter获取可控类型的基础类型
                    System.ComponentModel.NullableConverter newNullableConverter = new System.ComponentModel.NullableConverter(conversionType);
                    // A Nullable target is converted to its underlying type, so a decimal cell
                    // bound for an int? property goes through Convert.ChangeType to int.
                    conversionType = newNullableConverter.UnderlyingType;
                }
                //如果是字符串
                else if (conversionType == typeof(String))
                {
                    // DateTime values become text in the yyyy-MM-dd HH:mm:ss form, and every other
                    // value is converted with ToString and trimmed.
                    if (value.GetType() == typeof(DateTime))
                    {
                        return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        return value.ToString().Trim();
                    }
                }
                // If a conversion fails here, the exception propagates out of DataTableToList, and
                // no list is returned.
                return Convert.ChangeType(value, conversionType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
