/*
 * Loads one XML file from the Resources folder under the app base directory, once, in each class's
 * static initializer. A missing or malformed file therefore fails on first use of Config or
 * UrlConfig. GetNodeValue serialises queries with a lock on the document, GetNodes takes no lock,
 * and UrlConfig reuses the loader for its own file.
 */
using System;
using System.IO;
using System.Xml;

/// <summary>
/// 客户端配置（Resources/Config.xml），启动时读入一次；心跳线程也会读取
/// </summary>
public class Config
{
    private static readonly Config instance = new Config("Config.xml");

    private readonly XmlDocument doc = new XmlDocument();

    protected Config(string fileName)
    {
        // With a null resolver, Load fetches no external DTDs or entities.
        doc.XmlResolver = null;
        doc.Load(Path.Combine(AppContext.BaseDirectory, "Resources", fileName));
    }

    public static Config GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// 节点的文本，节点不存在时为 string.Empty
    /// </summary>
    public string GetNodeValue(string xpath)
    {
        lock (doc)
        {
            XmlNode node = doc.SelectSingleNode(xpath);
            return node == null ? string.Empty : node.InnerText;
        }
    }

    public XmlNodeList GetNodes(string xpath)
    {
        return doc.SelectNodes(xpath);
    }
}

/// <summary>
/// 网站地址（Resources/UrlConfig.xml）
/// </summary>
public class UrlConfig : Config
{
    private static readonly UrlConfig instance = new UrlConfig();

    private UrlConfig() : base("UrlConfig.xml")
    {
    }

    public static UrlConfig Instance
    {
        get { return instance; }
    }

    public string GetNode(string xpath)
    {
        return GetNodeValue(xpath);
    }
}
