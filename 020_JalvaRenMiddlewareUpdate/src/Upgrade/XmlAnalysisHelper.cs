/*
 * Small XPath readers over a loaded XmlDocument. One returns each matched node's attributes as a
 * name-to-value dictionary, and the other returns each matched node's text.
 */
using System.Collections.Generic;
using System.Xml;

namespace JalvaRen.Middleware.Update.Upgrade
{
    public class XmlAnalysisHelper
    {
        public static List<Dictionary<string, string>> GetNodeListAtt(XmlDocument doc, string xPath)
        {
            var list = new List<Dictionary<string, string>>();
            var nodeList = doc.SelectNodes(xPath);
            foreach (XmlNode node in nodeList)
            {
                Dictionary<string, string> attrs = new Dictionary<string, string>();
                //摘取节点属性
                foreach (XmlAttribute item in ((XmlNode)node).Attributes)
                {
                    // The first value seen for a name is kept.
                    if (!attrs.ContainsKey(item.Name))
                    {
                        attrs.Add(item.Name, node.Attributes.GetNamedItem(item.Name).Value);
                    }
                }
                list.Add(attrs);
            }
            return list;
        }

        public static List<string> GetNodeListText(XmlDocument doc, string xPath)
        {
            var list = new List<string>();
            var nodeList = doc.SelectNodes(xPath);
            foreach (XmlNode node in nodeList)
            {
                // InnerText joins the text of all descendants. No match yields an empty list, so a
                // caller's FirstOrDefault gives null.
                list.Add(node.InnerText);
            }
            return list;
        }
    }
}
