/*
 * Decides once per process whether a toolbar button is shown, reading a switch from an INI file
 * under the user's application data folder. A lazily created singleton reads the switch in its
 * private constructor, and PingBossShow returns that cached value, so edits to the file take
 * effect only after a restart.
 */
using System;
using System.IO;

namespace SelveTra.Config
{
    public class PingBossConfig
    {
        private static PingBossConfig instance = null;
        private static readonly object lockObject = new object(); 

        private bool pingBossShow; 
        private PingBossConfig()
        {
            pingBossShow = GetPingBossShow();
        }
        public static PingBossConfig GetInstance
        {
            get
            {
                // Double-checked locking: the second check inside the lock stops two threads that
                // both saw null from building two instances.
                if (instance == null)
                {
                    //确保线程安全
                    lock (lockObject)
                    {
                        if (instance == null)
                        {
                            instance = new PingBossConfig();
                        }
                    }
                }

                return instance;
            }

        }
        public bool PingBossShow
        {
            get
            {
                return pingBossShow;
            }
        }
        private bool GetPingBossShow()
        {
            #region 屏体构建配置文件
            string configFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SyveTra 2012\\Config\\PingBossConfig.ini");
            Nova.LCT.FloorTileScreen.Common.ConfigIni config = new Nova.LCT.FloorTileScreen.Common.ConfigIni(512);
            //判断是否存在config文件,如果不存在则创建
            if (!File.Exists(configFile))
            {
                // Creates the folder and an empty file, closing the handle at once, so the INI helper
                // can write the default section into it.
                Directory.CreateDirectory(Path.GetDirectoryName(configFile));
                using (File.Create(configFile)) ;

                config.PutSetting("ShowPingBoss", "IsShow", "true", configFile);

            }
            //判断是否需要显示pingboss按钮
            Nova.LCT.FloorTileScreen.Common.ConfigIni.Item[] items = config.GetItems(configFile, "ShowPingBoss");
            // Without a readable section the button is shown. Otherwise only the first item
            // decides, and only the exact lowercase text "true" shows it.
            if (items == null) { return true; }
            if (items[0].Value == "true") { return true; } else { return false; }
            #endregion

        }
    }
}
