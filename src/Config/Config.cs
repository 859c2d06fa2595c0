/*
 * Supplies the main application settings: a fixed table of default keys with string values, and
 * one shared instance bound to LctConfig\Config.xml under the startup folder. The static
 * GetSetting, SetSetting and RefreshConifgs calls all forward to that instance, so the file is
 * created or loaded the first time any of them is used. Values are stored as text and callers
 * parse them themselves.
 */
using System.Windows.Forms;

namespace SelveTra.Config
{
    public sealed class Config : BaseConfig
    {
        /// <summary>
        /// Passes the shared default table to the base, which loads or creates the file at the
        /// given path.
        /// </summary>
        public Config(string _xmlpath) : base(_xmlpath, configArray) { }

        //功能常量
        private static readonly string[,] configArray = new string[,]
        {
            {"IsNeedSendGammaToScanner", "0"}, //模块暂时不需要该功能，目前是自动模式，不是一键模式
            {"IsShowDebugLog", "0"},//调试日志输出开关
            {"IsShowSmartBrightLog", "0"},//智能亮度器日志输出开关
            {"IsShowMonitorRefreshLog", "0"},//监控传送屏体箱体动态信息日志输出开关

            {"IsShowMarsProxyDebugLog", "0"},//Mars联网方式日志输出开关
            {"IsShowAutoSetDebugLog", "0"},//屏体自动设置日志输出开关
            {"SenderMaxNumber", "20"},//支持的最多发送卡数量,应与frm中它们处的循环中的数值保持一致
            {"NetPortMaxNumber", "32"},//支持的最多网口数
            {"ScanBdMaxNumber", "1024"},//每个端口（每条线）最多挂载扫描板数量
            {"CoefUploadMaxByte", "524288"},//512*32*32 ,理论。每次上传512KB
            {"SaveCoefWaitTime", "3"},//秒。上传系数到控制器后，直接保存，中间的等待时间
            {"NeedShowContinueRunExMessage", "Nova.Net.Tcp.ActiveConnectInfo.SavePartialFileInfo"},
            {"ReserveMemoryForCoefUpload","2000"},//上传系数时，预留内存，单位MB.这是个数值，需要调试，需要和机器配置直接相系
            {"CoefUploadMaxWaitTime",(4*60*60).ToString()},//上传后台系数，以及保存前台和后台，最长时间(秒）
            {"TemperatureRed","768"},
            {"TemperatureGreen","768"},
            {"TemperatureBlue","768"},
            {"TemperatureDivisorRed","1024"},
            {"TemperatureDivisorGreen","1024"},
            {"TemperatureDivisorBlue","1024"},
            {"UserDefinedMaxCount", "10"},//支持自定义的最多接收卡属性配置文件数量
            {"OneConnectAbility", "512"},//每个线上的扫描板最大值
            {"EveryScanBdCount", "10"},//每个馈能信件传送设置几个回读命令
            {"MaxPollTimeSender", "600"},//收卡最大轮询次数
            {"IsOpenScanBdRelay", "1"},//扫描板是否具有开箱继电器
            {"IsDeleteTemCoefFile", "1"},//是否删除临时系数
            {"DormancyMode","0"},//节能座舱
            {"IOExtendMode", "0"},//IO板扩展模式
            {"LEDScreenConfigNum", "20"},//系列16,屏体方案中屏体选择的选项数目,每1位对应1种类型屏体方案,对应类型为set_type
            {"MonitorCallbackTime","15"},//监控中，设置时回调时间
            {"TestToolType", "1"},//测试专用工具的类型. 0:老的，颜色检查支持灰色；1：新的，支持RGB3基色的检查（原始老界面没有改）
            {"CoefDbSendFF","0"},//系数下载后发FF,默认不发FF，发的话设置"1"
            {"WaitingTimePort","10000"},//硬件查询如果设置了端口功能，取多少毫秒后查询端口的功能
            {"IsSmartMode","0"},//节能放开
            {"IsPWMICSupportRC","0"},//PWM驱动芯片支持寄存器，可以控制亮度
        };

        /// <summary>
        /// This initializer must stay after configArray. Static fields initialize in text order,
        /// and if this one ran first the base constructor would get a null array and fail when
        /// writing a new file. Any failure here surfaces as a TypeInitializationException on every
        /// later use of the class.
        /// </summary>
        private static Config s_configs = new Config(string.Format("{0}\\{1}",Application.StartupPath,"LctConfig\\Config.xml"));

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
        /// Rereads the file and discards values held in memory; use it after the file has been
        /// changed outside this class.
        /// </summary>
        public static void RefreshConifgs()
        {
            s_configs._RefreshConifgs();
        }
    }
}
