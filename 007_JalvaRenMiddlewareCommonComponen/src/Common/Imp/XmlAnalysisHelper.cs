/*
 * Reads XPath selections from a loaded XmlDocument into plain lists: either each node's inner
 * text, or each node's attributes as a name-to-value dictionary. Both methods keep document order
 * and return an empty list rather than null when nothing matches.
 */
using System.Collections.Generic;
using System.Xml;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// XML节点读取
    /// </summary>
    public class XmlAnalysisHelper
    {
        /// <summary>
        /// xpath选中的每个节点的内部文本，按文档顺序；没有节点时为空列表
        /// </summary>
        public static List<string> GetNodeListText(XmlDocument doc, string xpath)
        {
            List<string> result = new List<string>();
            XmlNodeList nodes = doc.SelectNodes(xpath);
            // The null check on SelectNodes lets a non-matching query still return an empty list.
            if (nodes != null)
            {
                foreach (XmlNode node in nodes)
                {
                    result.Add(node.InnerText);
                }
            }
            return result;
        }

        /// <summary>
        /// xpath选中的每个节点的全部属性(名称→值)
        /// </summary>
        public static List<Dictionary<string, string>> GetNodeListAtt(XmlDocument doc, string xpath)
        {
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
            XmlNodeList nodes = doc.SelectNodes(xpath);
            if (nodes != null)
            {
                foreach (XmlNode node in nodes)
                {
                    // A node with no attributes still adds an empty dictionary, so list positions
                    // line up with the selected nodes.
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    if (node.Attributes != null)
                    {
                        foreach (XmlAttribute att in node.Attributes)
                        {
                            dic[att.Name] = att.Value;
                        }
                    }
                    result.Add(dic);
                }
            }
            return result;
        }
    }
}
