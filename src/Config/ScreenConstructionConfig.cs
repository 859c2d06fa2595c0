/*
 * Stores one setting that describes the screen type radio buttons in
 * LctConfig\ScreenConstructionConfig.xml, using the same static shared instance as the other
 * settings classes.
 */
using System.Windows.Forms;

namespace SelveTra.Config
{
    public sealed class ScreenConstructionConfig : BaseConfig
    {
        public ScreenConstructionConfig(string _xmlpath) : base(_xmlpath, configArray) { }

        //功能常量
        private static readonly string[,] configArray = new string[,]
        {
            {"UC_LEDScreen_radioButtons", "Simply:0,简单显示屏;Standard:1,标准显示屏;CommonIrregular:0,异形显示屏;Complex:1,复杂显示屏"}
        };

        /// <summary>
        /// Must follow configArray, since static initializers run in text order and the constructor
        /// reads the array.
        /// </summary>
        private static ScreenConstructionConfig s_configs = new ScreenConstructionConfig(string.Format("{0}\\{1}", Application.StartupPath, "LctConfig\\ScreenConstructionConfig.xml"));

        /// <summary>
        /// 获取指定key的值
        /// </summary>
        /// <param name="key">文件中的xml根节点</param>
        /// <returns>返回根节点的InnerText属性值</returns>
        public static string GetSetting(string key)
        {
            // The default value is a semicolon-separated list of four entries, each shaped
            // Name:digit,label, for example Standard:1 followed by its label. Callers split it
            // themselves.
            return s_configs.GetValue(key);
        }

        /// <summary>
        /// 为指定的key(xml根节点）设置value（根节点的InnerText）属性设置
        /// </summary>
        /// <param name="key">xml根节点</param>
        /// <param name="value">为根节点的InnerText</param>
        public static void SetSetting(string key, string value)
        {
            s_configs.SetValue(key, value);
        }

        public static void RefreshConifgs()
        {
            s_configs._RefreshConifgs();
        }
    }
}
