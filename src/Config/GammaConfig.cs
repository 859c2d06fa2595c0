/*
 * Keeps a single switch for a custom correction button in LctConfig\GammaConfig.xml, shared
 * through one static instance like the other settings classes.
 */
using System;
using System.Windows.Forms;

namespace SelveTra.Config
{
    public sealed class GammaConfig : BaseConfig
    {
        public GammaConfig(string _xmlpath) : base(_xmlpath, configArray) { }

        //功能常量
        private static readonly string[,] configArray = new string[,]
        {
            {"isDisplayCustomGammaButton", "false"} //是否显示自定义校正系数按钮
        };

        /// <summary>
        /// The folder comes from AppDomain.CurrentDomain.BaseDirectory rather than the startup
        /// path. The instance must still come after configArray, since static initializers run in
        /// text order.
        /// </summary>
        private static GammaConfig s_configs = new GammaConfig(string.Format("{0}\\{1}", AppDomain.CurrentDomain.BaseDirectory, "LctConfig\\GammaConfig.xml"));

        /// <summary>
        /// 获取指定key的值
        /// </summary>
        /// <param name="key">文件中的xml根节点</param>
        /// <returns>返回根节点的InnerText属性值</returns>
        public static string GetSetting(string key)
        {
            // The default is the text "false", so callers compare or parse the string.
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
