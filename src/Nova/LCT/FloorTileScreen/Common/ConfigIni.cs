/*
 * Reads and writes INI settings in two separate ways. Single-key reads and writes go through the
 * Windows kernel32 profile-string functions, using UTF-8 byte buffers. Listing a whole file
 * instead parses its text directly into Section and Item objects. GetItems builds on GetSections,
 * so each call rereads the file. The only instance state is MaxIniBufferSize, which sizes the read
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Nova.LCT.FloorTileScreen.Common
{
    public class ConfigIni
    {
        /// <summary>
        /// Read ini
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string sectionName, string key, string defaultValue, StringBuilder returnBuffer, int size, string filePath);

        /// <summary>
        /// These byte[] overloads take caller-encoded, null-terminated UTF-8 bytes, so the
        /// marshaller does no string conversion of section, key or value.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(byte[] sectionName, byte[] key, byte[] defaultValue, byte[] returnBuffer, int size, string filePath);

        /// <summary>
        /// Write ini
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string sectionName, string key, string value, string filePath);

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(byte[] sectionName, byte[] key, byte[] value, string filePath);

        /// <summary>
        /// The max of buffer size
        /// </summary>
        public int MaxIniBufferSize { get; private set; } = 512;

        public ConfigIni(int maxIniBufferSize = 512)
        {
            // The value serves as both the read array's length and the size passed to the API, so
            // values longer than the buffer come back truncated.
            this.MaxIniBufferSize = maxIniBufferSize;
        }

        /// <summary>
        /// Get the key-value from section
        /// </summary>
        /// <param name="sectionName">Section</param>
        /// <param name="key">The name of setting</param>
        /// <param name="filePath">File full path name (eg. D:\abc\myIni.ini)</param>
        /// <param name="value">Return value</param>
        public void GetSettingValue(string sectionName, string key, string filePath, out string value)
        {
            byte[] byteValue = new byte[MaxIniBufferSize];
            // FullName resolves a relative path against the current directory, because the profile
            // API looks in the Windows directory when given a bare file name.
            var fullPathName = new FileInfo(filePath).FullName;
            // Each argument gets an explicit "\0" because byte arrays carry no terminator. If the
            // section or key is missing, the default "NULL" is copied, so value becomes the text
            // "NULL" rather than empty.
            GetPrivateProfileString(Encoding.UTF8.GetBytes(sectionName + "\0"), Encoding.UTF8.GetBytes(key + "\0"), Encoding.UTF8.GetBytes("NULL\0"), byteValue, MaxIniBufferSize, fullPathName);
            // The buffer is decoded in full, so trailing zero bytes are trimmed first. For
            // example, "abc" in a 512-byte buffer decodes to 512 chars and trims to "abc".
            value = Encoding.UTF8.GetString(byteValue).TrimEnd('\0').Trim();
        }

        /// <summary>
        /// Write the key-value into section with path.
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="filePath"></param>
        public void PutSetting(string sectionName, string key, string value, string filePath)
        {
            var fullPathName = new FileInfo(filePath).FullName;
            WritePrivateProfileString(Encoding.UTF8.GetBytes(sectionName + "\0"), Encoding.UTF8.GetBytes(key + "\0"), Encoding.UTF8.GetBytes(value + "\0"), fullPathName);
        }

        #region 

        /// <summary>
        /// 获取ini文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public Section[] GetSections(string fileName)
        {
            // A null or empty name yields an empty array; a path that doesn't exist makes
            // ReadAllLines throw.
            if (string.IsNullOrEmpty(fileName)) { return Enumerable.Empty<Section>().ToArray(); }
            string[] alllines = File.ReadAllLines(fileName, Encoding.UTF8);
            List<Section> sectionList = new List<Section>();
            Section section = null;
            foreach (string line in alllines)
            {
                // is section
                if (line.StartsWith("["))
                {
                    // Only a line whose first character is '[' starts a section, and only brackets
                    // at either end are trimmed, so "[main]" becomes "main".
                    section = new Section(line.Trim(new[] { '[', ']' }));
                    sectionList.Add(section);
                }
                // Lines before the first section are skipped. Any later line containing '='
                // becomes an item, including a header line such as "[a=b]".
                if (section != null && line.Contains('='))
                {
                    // The limit of 2 keeps later '=' signs in the value, so "url=a=b" gives key
                    // "url" and value "a=b".
                    string[] item = line.Split(new[] { '=' }, 2);
                    section.Items.Add(new Item(item[0].Trim(), item[1].Trim()));
                }
            }
            return sectionList.ToArray();
        }

        /// <summary>
        /// 获取节下面的所有节点
        /// </summary>
        /// <returns></returns>
        public Item[] GetItems(string fileName, string sectionName)
        {
            // Matching is exact and case-sensitive, and only the first of duplicate sections is
            // used. A missing section returns null, not an empty array.
            var section = GetSections(fileName).FirstOrDefault(x => x.Name == sectionName);
            return section?.Items?.ToArray();
        }

        /// <summary>
        /// ini文件中节
        /// </summary>
        public class Section
        {
            /// <summary>
            /// Init
            /// </summary>
            /// <param name="name"></param>
            public Section(string name)
            {
                this.Name = name;
            }

            /// <summary>
            /// Name
            /// </summary>
            public string Name { get; }

            /// <summary>
            /// items
            /// </summary>
            public List<Item> Items { get; } = new List<Item>();
        }

        /// <summary>
        /// ini中的节点，欧诺与[section]中的属性
        /// </summary>
        public struct Item
        {
            /// <summary>
            /// Init
            /// </summary>
            /// <param name="key"></param>
            /// <param name="val"></param>
            public Item(string key, string val)
            {
                this.Key = key;
                this.Value = val;
            }

            /// <summary>
            /// key
            /// </summary>
            public string Key { get; set; }

            /// <summary>
            /// value
            /// </summary>
            public string Value { get; set; }

        }
        #endregion

    }
}
