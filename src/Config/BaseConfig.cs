/*
 * Keeps a flat set of string settings in an XML file whose root is a settings element with one
 * child element per key. The constructor runs Init, which either loads the existing file into
 * m_settingsDic or first writes a new file from the two-column default array and then loads it.
 * GetValue reads only from that in-memory dictionary, while SetValue updates it and rewrites the
 * whole file through SaveSettings. _RefreshConifgs reloads the dictionary from disk and replaces
 * whatever was held in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SelveTra.Config
{
    /// <summary>
    /// PC上的配置文件基类，所有的xml配置信息继承字典类
    /// </summary>
    public abstract class BaseConfig
    {
        /// <summary>
        /// 根据xml二维数组进行构造
        /// </summary>
        /// <param name="_configArray">数组的构成：共两列，第一列是xml节点名称，第二列是节点的初始化值。用大写字母"C"表示常量，用大写字母"V"表示变量</param>
        protected BaseConfig(string _xmlPath, string[,] _configArray)
        {
            // Both fields are set before Init because Init reads the path and, when the file is
            // missing, the default array.
            m_xmlPath = _xmlPath;
            m_configArray = _configArray;
            Init();
        }


        /// <summary>
        ///  xml配置文件的信息会被读到此字典中
        /// </summary>
        protected Dictionary<string, string> m_settingsDic;
        protected string m_xmlPath = string.Empty;


        /// <summary>
        /// 保存二维数组
        /// </summary>
        protected string[,] m_configArray;

        /// <summary>
        /// Defaults are written only when the file does not exist yet. An existing file is loaded
        /// as it is, so a key added to the array later stays absent and GetValue returns an empty
        /// string for it.
        /// </summary>
        private void Init()
        {
            //如果配置文件存在则读入数组,否则新建一个xml文件,并初始化数组
            if (File.Exists(m_xmlPath))
            {
                m_settingsDic = LoadSettings(m_xmlPath);
            }
            else
            {
                string _pathxml = Path.GetDirectoryName(m_xmlPath);
                if (!Directory.Exists(_pathxml))
                {
                    Directory.CreateDirectory(_pathxml);
                }
                XmlDocument _xmldoc = new XmlDocument();

                using (XmlWriter _xw = new XmlTextWriter(m_xmlPath, System.Text.Encoding.UTF8))
                {
                    _xw.WriteStartDocument();//写文档声明
                    _xw.WriteStartElement("settings");
                    // The newline is only whitespace for readability. XmlDocument drops such
                    // whitespace on load by default, so it never becomes an entry.
                    _xw.WriteString("\r\n");

                    // GetUpperBound(0) is the last row index, so every row is written; for a 3-row
                    // array it is 2. Column 0 is the element name and column 1 is its text.
                    for (int i = 0; i <= m_configArray.GetUpperBound(0); i++)
                    {
                        WriteElement(m_configArray[i, 0], m_configArray[i, 1], _xw);
                    }
                    _xw.WriteEndElement();
                    _xw.WriteEndDocument();
                    _xmldoc.Save(_xw);
                }
                m_settingsDic = LoadSettings(m_xmlPath);
            }
        }

        protected void _RefreshConifgs()
        {
            m_settingsDic = LoadSettings(m_xmlPath);
        }

        /// <summary>
        /// 获取指定key的值
        /// </summary>
        /// <param name="key">文件中的xml根节点</param>
        /// <returns>返回根节点的InnerText属性值</returns>
        public string GetValue(string key)
        {
            // A missing key and a null dictionary both give an empty string, so callers cannot
            // tell an unset key from an empty value.
            if (m_settingsDic != null && m_settingsDic.ContainsKey(key))
            {
                return m_settingsDic[key];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 为指定的key(xml根节点）设置value（根节点的InnerText）属性设置
        /// </summary>
        /// <param name="key">xml根节点</param>
        /// <param name="value">为根节点的InnerText</param>
        public void SetValue(string key, string value)
        {
            // The dictionary is null only when LoadSettings found no file. In that case the call
            // does nothing and writes nothing.
            if (m_settingsDic != null)
            {
                m_settingsDic[key] = value;
                // Each call rewrites the entire file, so comment nodes that LoadSettings skipped
                // are lost on the first save.
                SaveSettings(m_settingsDic);
            }
        }

        private void WriteElement(string nodeName, string innerText, XmlWriter xr)
        {
            xr.WriteStartElement(nodeName);
            xr.WriteString(innerText);
            xr.WriteEndElement();
            xr.WriteString("\r\n");
        }

        private Dictionary<string, string> LoadSettings(string filePath)
        {
            if (!File.Exists(filePath))
                return null;

            var settings = new Dictionary<string, string>();
            var doc = new XmlDocument();
            doc.Load(filePath);
            foreach (XmlNode node in doc.SelectSingleNode("settings").ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Comment)
                {
                    // Add throws on a repeated element name, so duplicate keys in the file make
                    // loading fail.
                    settings.Add(node.Name, node.InnerText);
                }
            }
            return settings;
        }

        private void SaveSettings(IDictionary<string, string> settings)
        {
            if (settings == null)
                throw new ArgumentNullException("settings");

            var xws = new XmlWriterSettings() { Indent = true };
            using (var xw = XmlWriter.Create(m_xmlPath, xws))
            {
                xw.WriteStartElement("settings");
                foreach (string key in settings.Keys)
                {
                    xw.WriteElementString(key, settings[key]);
                }
                xw.WriteEndElement();
            }
        }
    }
}
