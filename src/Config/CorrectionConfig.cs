/*
 * Holds colour correction defaults in LctConfig\CorrectionConfig.xml under the startup folder. It
 * uses the same static pattern as the main settings: one shared instance created on first use,
 * with static calls forwarding to it. Each group has a base key and a bit shift key per colour or
 * matrix cell. The CommonBase and CommonBitShift keys c00 to c22 form a 3 by 3 grid whose diagonal
 * defaults are 512 and 3, with every other cell defaulting to 0.
 */
using System.Windows.Forms;

namespace SelveTra.Config
{
    public sealed class CorrectionConfig : BaseConfig
    {
        /// <summary>
        /// The defaults take effect only when the file is first created.
        /// </summary>
        public CorrectionConfig(string _xmlpath) : base(_xmlpath, configArray) { }

        //功能常量
        private static readonly string[,] configArray = new string[,]
        {
            {"DynamicBase_red","512"},
            {"DynamicBase_green","512"},
            {"DynamicBase_blue","512"},
            {"DynamicBitShift_red","3"},
            {"DynamicBitShift_green","3"},
            {"DynamicBitShift_blue","3"},
            {"MultiLayerBase_red","512"},
            {"MultiLayerBase_green","512"},
            {"MultiLayerBase_blue","512"},
            {"MultiLayerBitShift_red","3"},
            {"MultiLayerBitShift_green","3"},
            {"MultiLayerBitShift_blue","3"},
            {"CommonBase_c00","512"},
            {"CommonBase_c01","0"},
            {"CommonBase_c02","0"},
            {"CommonBase_c10","0"},
            {"CommonBase_c11","512"},
            {"CommonBase_c12","0"},
            {"CommonBase_c20","0"},
            {"CommonBase_c21","0"},
            {"CommonBase_c22","512"},
            {"CommonBitShift_c00","3"},
            {"CommonBitShift_c01","0"},
            {"CommonBitShift_c02","0"},
            {"CommonBitShift_c10","0"},
            {"CommonBitShift_c11","3"},
            {"CommonBitShift_c12","0"},
            {"CommonBitShift_c20","0"},
            {"CommonBitShift_c21","0"},
            {"CommonBitShift_c22","3"},
            {"PAMLowLumBase_red","128"},
            {"PAMLowLumBase_green","128"},
            {"PAMLowLumBase_blue","128"},
            {"PAMLowLumBitShift_red","1"},
            {"PAMLowLumBitShift_green","1"},
            {"PAMLowLumBitShift_blue","1"}
        };

        /// <summary>
        /// Declared after configArray because static initializers run in text order and the
        /// constructor needs the array.
        /// </summary>
        private static CorrectionConfig s_configs = new CorrectionConfig(string.Format("{0}\\{1}", Application.StartupPath, "LctConfig\\CorrectionConfig.xml"));

        /// <summary>
        /// 获取指定key的值
        /// </summary>
        /// <param name="key">文件中的xml根节点</param>
        /// <returns>返回根节点的InnerText属性值</returns>
        public static string GetSetting(string key)
        {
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

        /// <summary>
        /// The reload replaces in-memory values with the file's contents.
        /// </summary>
        public static void RefreshConifgs()
        {
            s_configs._RefreshConifgs();
        }
    }
}
