/*
 * Checks the logging classes by writing a unique GUID mark and reading the log files back. Each
 * area logger appends tagged lines to a per-day file, and the IsShowDebugLog setting decides
 * whether debug and some other lines are written. The first write of a day deletes day files
 * thirty or more days old. LogHelpers writes error, JSON and dated logs relative to the working
 * directory and removes old dated folders.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SelveTra.Log;
using Xunit;

namespace SelveTra.Tests
{
    public class LogTests
    {
        /// <summary>
        /// The area name is used twice in the path, as a folder and a subfolder, with today's date
        /// as the file name.
        /// </summary>
        private static string DayFile(string area)
        {
            return Path.Combine(Application.StartupPath, "LctLog", area, area, DateTime.Now.ToString("yyyyMMdd") + ".log");
        }

        /// <summary>
        /// A missing file reads as empty, so the DoesNotContain checks pass when nothing was
        /// logged.
        /// </summary>
        private static string Read(string file)
        {
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }

        [Fact]
        public void AreaLogsWriteTaggedLinesToTheDaysFile()
        {
            string mark = Guid.NewGuid().ToString();
            Log.Log.LogInfo(mark);
            CorrectionLog.LogWarning(mark);
            DVILog.LogError(mark);
            GammaLog.LogText(mark);
            LEDScreenConfigLog.LogException(new InvalidOperationException(mark));
            MarsProxyLog.LogInfo(mark);
            // Level tags are padded to five characters, so Info and Warn are followed by two
            // spaces before the time.
            Assert.Matches(@"\[Info  [^\]]+\] " + mark, Read(DayFile("Log")));
            Assert.Matches(@"\[Warn  [^\]]+\] " + mark, Read(DayFile("CorrectionLog")));
            Assert.Matches(@"\[Error [^\]]+\] " + mark, Read(DayFile("DVILog")));
            // LogText writes just the text and a CRLF, with no tag or time.
            Assert.Contains(mark + "\r\n", Read(DayFile("GammaLog")));
            Assert.Matches(@"\[Excep [^\]]+\] " + mark, Read(DayFile("LEDScreenConfigLog")));
            Assert.Matches(@"\[Info  [^\]]+\] " + mark, Read(DayFile("MarsProxyLog")));
        }

        [Fact]
        public void DebugAndGatedLinesFollowTheirSwitches()
        {
            string off = Guid.NewGuid().ToString(), on = Guid.NewGuid().ToString();
            // With IsShowDebugLog at 0, LogDebug writes nothing.
            Log.Log.LogDebug(off);
            Config.Config.SetSetting("IsShowDebugLog", "1");
            Log.Log.LogDebug(on);
            MarsProxyLog.LogDebug(on);
            MonitorRefreshLog.LogError(on);
            MonitorRefreshLog.LogText(on);
            // Setting the switch back to 0 keeps debug output away from later tests.
            Config.Config.SetSetting("IsShowDebugLog", "0");
            Assert.DoesNotContain(off, Read(DayFile("Log")));
            Assert.Matches(@"\[Debug [^\]]+\] " + on, Read(DayFile("Log")));
            // Even with the switch on, MarsProxyLog debug lines and MonitorRefreshLog error lines
            // are not written. Only MonitorRefreshLog's untagged text line appears, as the last
            // line of its file.
            Assert.DoesNotContain(on, Read(DayFile("MarsProxyLog")));
            Assert.DoesNotContain("] " + on, Read(DayFile("MonitorRefreshLog")));
            Assert.EndsWith(on + "\r\n", Read(DayFile("MonitorRefreshLog")));
        }

        [Fact]
        public void ANewDaysFileClearsFilesOlderThanThirtyDays()
        {
            // Today's file is deleted first, so the next write is the day's first, and that first
            // write runs the cleanup.
            string dir = Path.GetDirectoryName(DayFile("ChipLog"));
            Directory.CreateDirectory(dir);
            File.Delete(DayFile("ChipLog"));
            // A file dated 30 days back is removed and one dated 29 days back is kept. A name that
            // is not a date is left alone, and its parse failure goes to the system log.
            string old = Path.Combine(dir, DateTime.Now.AddDays(-30).ToString("yyyyMMdd") + ".log");
            string recent = Path.Combine(dir, DateTime.Now.AddDays(-29).ToString("yyyyMMdd") + ".log");
            string notDate = Path.Combine(dir, "abcdefgh.log");
            File.WriteAllText(old, "");
            File.WriteAllText(recent, "");
            File.WriteAllText(notDate, "");
            ChipLog.LogInfo("first line of the day");
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent) && File.Exists(notDate));
            Assert.Contains("FormatException", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LctLog", "SystemLog.log")));
        }

        [Fact]
        public void LogHelpersRecordReadAndClear()
        {
            // LogHelpers writes under relative paths, so the working directory is set to the
            // program folder first.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string mark = Guid.NewGuid().ToString();
            LogHelpers.RecordErrorInfo(mark);
            LogHelpers.RecordErrorInfo(new InvalidOperationException(mark + "ex"));
            string errors = File.ReadAllText(Path.Combine("Log", "ErrLog.txt"));
            // A text record ends in a newline. CR is stripped so that either line ending passes.
            Assert.Contains(mark + "\n", errors.Replace("\r", ""));
            Assert.Contains(mark + "ex", errors);

            // Writing the same file twice replaces its content. The third argument names a
            // subfolder, and reading from a missing folder gives an empty string.
            LogHelpers.RecordInfo_JSON("{\"a\":1}", "info.json", "Json");
            LogHelpers.RecordInfo_JSON("{\"a\":2}", "info.json", "Json");
            Assert.Equal("{\"a\":2}", LogHelpers.ReadFileContext("info.json", "Json").Trim());
            Assert.Equal("", LogHelpers.ReadFileContext("info.json", "NoSuchFolder"));
            // Without a folder argument, the write and the read use the same default location.
            LogHelpers.RecordInfo_JSON("{\"a\":3}", "plain.json");
            Assert.Equal("{\"a\":3}", LogHelpers.ReadFileContext("plain.json").Trim());

            string today = Path.Combine("log", DateTime.Now.ToString("yyyy-MM-dd"));
            // WriteLog appends the text after an @ to log\<yyyy-MM-dd>\<name>.log, while
            // WriteLogNew replaces the whole file.
            LogHelpers.WriteLog(mark, "dated");
            Assert.Contains("@" + mark, File.ReadAllText(Path.Combine(today, "dated.log")));
            LogHelpers.WriteLogNew("only line", "dated");
            Assert.DoesNotContain(mark, File.ReadAllText(Path.Combine(today, "dated.log")));

            // A dated folder five days old is removed, while one four days old and today's are
            // kept.
            string old = Path.Combine("log", DateTime.Now.AddDays(-5).ToString("yyyy-MM-dd"));
            string kept = Path.Combine("log", DateTime.Now.AddDays(-4).ToString("yyyy-MM-dd"));
            Directory.CreateDirectory(old);
            Directory.CreateDirectory(kept);
            LogHelpers.ClearHistoryLog();
            Assert.False(Directory.Exists(old));
            Assert.True(Directory.Exists(kept) && Directory.Exists(today));
        }
    }
}
