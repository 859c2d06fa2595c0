/*
 * Checks the settings classes. Each XML settings class creates its file from defaults, stores set
 * values in it and picks up direct edits after a refresh, and a file that already exists is used
 * as it is. ConfigIni is checked writing, overwriting, reading and listing INI keys and sections.
 * The ping settings file is checked to appear with its show flag on.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Nova.LCT.FloorTileScreen.Common;
using SelveTra.Config;
using Xunit;

// The settings and logs are files shared by the whole program, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelveTra.Tests
{
    public class ConfigTests
    {
        // Made from the defaults, a key set and read back from the file, an edit of the file reloaded
        private static void CheckSettings(string file, Func<string, string> get, Action<string, string> set, Action refresh, string key, string defaultValue)
        {
            // The first read returns the default, and the file exists afterwards, so reading alone
            // creates it.
            Assert.Equal(defaultValue, get(key));
            Assert.True(File.Exists(file));
            set(key, "changed");
            // The value is stored as an XML element named after the key.
            Assert.Contains("<" + key + ">changed</" + key + ">", File.ReadAllText(file));
            // The file is edited directly, and only the refresh call makes the class pick up the
            // edit.
            File.WriteAllText(file, File.ReadAllText(file).Replace(">changed<", ">edited<"));
            refresh();
            Assert.Equal("edited", get(key));
            set(key, defaultValue);
        }

        [Fact]
        public void EachSettingsClassKeepsItsKeysInItsFile()
        {
            string dir = Path.Combine(Application.StartupPath, "LctConfig");
            // Config, CorrectionConfig and ScreenConstructionConfig keep their files in LctConfig
            // under the startup folder, while GammaConfig uses the application base directory.
            // Each key and default belongs to its own file.
            CheckSettings(Path.Combine(dir, "Config.xml"), Config.Config.GetSetting, Config.Config.SetSetting, Config.Config.RefreshConifgs, "SenderMaxNumber", "20");
            CheckSettings(Path.Combine(dir, "CorrectionConfig.xml"), CorrectionConfig.GetSetting, CorrectionConfig.SetSetting, CorrectionConfig.RefreshConifgs, "CommonBase_c11", "512");
            CheckSettings(Path.Combine(dir, "ScreenConstructionConfig.xml"), ScreenConstructionConfig.GetSetting, ScreenConstructionConfig.SetSetting, ScreenConstructionConfig.RefreshConifgs,
                "UC_LEDScreen_radioButtons", "Simply:0,简单显示屏;Standard:1,标准显示屏;CommonIrregular:0,异形显示屏;Complex:1,复杂显示屏");
            CheckSettings(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LctConfig", "GammaConfig.xml"), GammaConfig.GetSetting, GammaConfig.SetSetting, GammaConfig.RefreshConifgs, "isDisplayCustomGammaButton", "false");
        }

        [Fact]
        public void AnExistingFileIsLoadedAsItIsWithoutTheDefaults()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(file, "<settings><IsShowDebugLog>1</IsShowDebugLog></settings>");
            // Built on an existing file, Config reads only that file: the key it holds is
            // returned, and a key that exists only among the defaults gives an empty string.
            Config.Config config = new Config.Config(file);
            Assert.Equal("1", config.GetValue("IsShowDebugLog"));
            Assert.Equal(string.Empty, config.GetValue("SenderMaxNumber"));
        }

        [Fact]
        public void ConfigIniWritesReadsAndListsKeys()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            ConfigIni ini = new ConfigIni();
            // Writing Position twice keeps one entry holding the last value.
            ini.PutSetting("Settings", "Position", "left", file);
            ini.PutSetting("Settings", "Position", "right", file);
            ini.PutSetting("Settings", "Size", "12", file);
            ini.PutSetting("Other", "Size", "7", file);
            string value;
            ini.GetSettingValue("Settings", "Position", file, out value);
            Assert.Equal("right", value);
            // A missing key yields the text NULL.
            ini.GetSettingValue("Settings", "Missing", file, out value);
            Assert.Equal("NULL", value);
            // GetItems lists the section's keys in the order they were first written. The same key
            // name in another section stays separate, which makes two sections.
            ConfigIni.Item[] items = ini.GetItems(file, "Settings");
            Assert.Equal(new[] { "Position=right", "Size=12" }, Array.ConvertAll(items, x => x.Key + "=" + x.Value));
            Assert.Equal(2, ini.GetSections(file).Length);
        }

        [Fact]
        public void PingBossFileIsMadeWithTheButtonShown()
        {
            // The ping settings live under the roaming application data folder, not beside the
            // program.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SyveTra 2012", "Config");
            // On a first run the program's folder is not there yet
            if (Directory.Exists(dir))
            {
                // Deleting the folder forces the first-run path, in which the settings file is
                // created.
                Directory.Delete(dir, true);
            }
            // Reading PingBossShow with no file yields true and writes IsShow=true into the new
            // file.
            Assert.True(PingBossConfig.GetInstance.PingBossShow);
            Assert.Contains("IsShow=true", File.ReadAllText(Path.Combine(dir, "PingBossConfig.ini")));
        }
    }
}
