/*
 * Loads the stored-procedure mappings once from an XML file in the application's base directory
 * into a static dictionary keyed by the upper-cased DataType. The static constructor runs before
 * the first use of ProcedureMaps, walks every Map element beneath ProcedureMaps, and builds one
 * ProcedureMap per element. GetAttribute turns each attribute's text into the property's type, or
 * gives that type's default when the attribute is absent. DataType values must differ even when
 * case is ignored, because Add rejects a repeated key.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace JalvaRen.Middleware.Model.Data.Loan
{
    /// <summary>
    /// 存储过程映射关系记录实体集合
    /// </summary>
    public class ProcedureMapCollection
    {
        /// <summary>
        /// 数据映射集合
        /// </summary>
        public static readonly IDictionary<string, ProcedureMap> ProcedureMaps;

        /// <summary>
        /// 构造的时候完成类型及映射关系的加载
        /// </summary>
        static ProcedureMapCollection()
        {
            //初始化对象
            ProcedureMaps = new Dictionary<string, ProcedureMap>();

            //加载XML
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the loader does not fetch external resources such as DTDs or
            // entities that the file refers to.
            xmlDoc.XmlResolver = null;
            // The relative path uses a literal backslash. If Load throws, for example because the
            // file is missing, it happens inside the static constructor, so the first access to
            // the type raises TypeInitializationException.
            xmlDoc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Xml\\ProcedureMap.xml"));

            //开始分析
            foreach (XmlNode node in xmlDoc.SelectNodes("ProcedureMaps//Map"))
            {
                //读取对象
                ProcedureMap map = new ProcedureMap()
                {
                    DataType = GetAttribute<string>(node, "DataType"),
                    ProcedureName = GetAttribute<string>(node, "ProcedureName"),
                    FilePrefix = GetAttribute<string>(node, "FilePrefix"),
                    NeedSeparate = GetAttribute<bool>(node, "NeedSeparate")
                };

                //添加到字典中
                ProcedureMaps.Add(map.DataType.ToUpper(), map);
            }
        }

        /// <summary>
        /// 获取某个节点的属性值（如果属性不存在则返回一个默认值）
        /// </summary>
        /// <typeparam name="T">属性类型</typeparam>
        /// <param name="node">节点</param>
        /// <param name="attrName">属性名</param>
        /// <returns></returns>
        private static T GetAttribute<T>(XmlNode node, string attrName)
        {
            // The Attributes indexer gives null when the element has no attribute of that name.
            XmlAttribute attr = node.Attributes[attrName];

            // A missing attribute yields null for string properties and false for NeedSeparate.
            if (attr == null)
                return default(T);

            // For bool, the text must read "true" or "false" in any case. A value such as "1"
            // makes ChangeType throw FormatException.
            return (T)Convert.ChangeType(attr.Value, typeof(T));
        }
    }
}
