/*
 * Static helpers for editing XML held as strings: each call parses the given text into a fresh
 * XmlDocument, finds a node with an XPath expression through SelectSingleNode, reads or changes it
 * and returns the resulting OuterXml. No document is kept between calls, so edits are chained by
 * passing each returned string into the next call, typically starting from GetXml and ending with
 * SaveXml to write a file. Any exception, including a node that isn't found, is logged through
 * Common.Log and becomes an empty string, or false from SaveXml.
 */
using UnityEngine;
using System.Xml;

public class XmlHelper
{
    public XmlHelper()
    {

    }

    /// <summary>
    /// 获得配置文件中object的xml
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetXml(string path)
    {
        string xml = string.Empty;
        try
        {
            XmlDocument doc = new XmlDocument();
            // Resources.Load takes a path relative to a Resources folder without the extension; a
            // missing asset gives null, whose .text throws, so the result is an empty string.
            TextAsset xmldata = Resources.Load(path, typeof(TextAsset)) as TextAsset;
            doc.LoadXml(xmldata.text);
            xml = doc.OuterXml;
        }
        catch (System.Exception ex)
        {
            Common.Log(ex.Message);
        }
        return xml;
    }

    /// <summary>
    /// 获得节点xml
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public static string GetNode(string xml, string node)
    {
        string objectXml = string.Empty;
        try
        {
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            // Only the first match is used; no match gives null, so OuterXml throws and the result
            // is an empty string.
            var selectNode = doc.SelectSingleNode(node);
            objectXml = selectNode.OuterXml;
        }
        catch (System.Exception ex)
        {
            Common.Log(ex.Message);
        }
        return objectXml;
    }


    /// <summary>
    /// 读取属性，根据xml中的node，获得节点名，元素名或属性
    /// 节点为空则返回string.Empty;
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="node"></param>
    /// <returns></returns>
    public static string Read(string xml, string node, string attribute)
    {
        string value = string.Empty;
        try
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlNode xNode = doc.SelectSingleNode(node);
            if (xNode == null)
            {
                value = string.Empty;
            }
            else
            {
                // An empty attribute name reads the node's text, so <a k="1">t</a> gives "t";
                // otherwise the named attribute is read, and a missing one makes
                // Attributes[attribute] null so the catch returns an empty string.
                value = attribute.Equals(string.Empty) ? xNode.InnerText : xNode.Attributes[attribute].Value;
            }
        }
        catch (System.Exception ex)
        {
            Common.Log(ex.Message);
        }
        return value;
    }

    /// <summary>
    /// 插入xml节点和属性,若element和attribute为string.Empty则添加innertext
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="node"></param>
    /// <param name="element"></param>
    /// <param name="attribute"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string Insert(string xml, string node, string element, string attribute, string value)
    {
        string insertXml = string.Empty;
        try
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlNode subNode = doc.SelectSingleNode(node);
            // With element empty, only an attribute is set on the selected node; if attribute is
            // empty too, nothing changes and the input comes back reserialized.
            if (element.Equals(string.Empty))
            {
                if (!attribute.Equals(string.Empty))
                {
                    XmlElement ele = (XmlElement)subNode;
                    ele.SetAttribute(attribute, value);
                }
            }
            else
            {
                // Otherwise a new child is appended after the node's existing children: node
                // "/root", element "item", empty attribute and value "x" add <item>x</item> as its
                // last child.
                XmlElement ele = doc.CreateElement(element);
                if (attribute.Equals(string.Empty))
                {
                    ele.InnerText = value;
                }
                else
                {
                    ele.SetAttribute(attribute, value);
                }
                subNode.AppendChild(ele);
            }
            insertXml = doc.OuterXml;
        }
        catch (System.Exception ex)
        {
            Common.Log(ex.Message);
        }

        return insertXml;
    }

    /// <summary>
    /// 更新节点属性值,attribute为string.empty则为innertext
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="node"></param>
    /// <param name="attribute"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string Update(string xml, string node, string attribute, string value)
    {
        string insertXml = string.Empty;
        try
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlNode subNode = doc.SelectSingleNode(node);
            // The selected node must be an element; a match on an attribute or text node fails the
            // cast and returns an empty string. SetAttribute adds the attribute or replaces its
            // value.
            XmlElement ele = (XmlElement)subNode;
            if (attribute.Equals(string.Empty))
            {
                ele.InnerText = value;
            }
            else
            {
                ele.SetAttribute(attribute, value);
            }
            insertXml = doc.OuterXml;
        }
        catch (System.Exception ex)
        {
            Common.Log(ex.Message);
        }
        return insertXml;
    }


    /// <summary>
    /// 删除节点或属性
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="node"></param>
    /// <param name="attribute"></param>
    /// <returns></returns>
    public static string Delete(string xml, string node, string attribute)
    {
        string deleteXml = string.Empty;
        try
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlNode subNode = doc.SelectSingleNode(node);
            XmlElement ele = (XmlElement)subNode;
            //删除节点
            if (attribute.Equals(string.Empty))
            {
                // Removes the node together with all its children.
                subNode.ParentNode.RemoveChild(subNode);
            }
            else
            {
                //删除属性
                ele.RemoveAttribute(attribute);
            }
            deleteXml = doc.OuterXml;
        }
        catch (System.Exception ex)
        {
            Common.Log(ex.Message);
        }
        return deleteXml;
    }

    /// <summary>
    /// 保存xml至文件
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    public static bool SaveXml(string xml, string path)
    {
        var result = false;
        try
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // Parsing first means text that isn't well-formed XML is never written; any failure
            // returns false.
            doc.LoadXml(xml);
            doc.Save(path);
            result = true;
        }
        catch (System.Exception ex)
        {
            Common.Log(ex.Message);
            return false;
        }
        return result;
    }
}
