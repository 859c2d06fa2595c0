/*
 * Per-area log writers that share one pattern: each class keeps a single static instance rooted at
 * Application.StartupPath\LctLog\<area name>, and every static Log* method locks that instance,
 * asks it for the current log path, and writes through the inherited WriteLine (with a
 * five-character level tag) or WriteText (raw text). Any exception raised inside a write is caught
 * and discarded, so a failed write is not reported to the caller. Debug lines are written only
 * when a configuration switch holds anything other than the string "0". For the monitor-refresh
 * and smart-brightness areas, every level except LogText is gated this way.
 */
using System;

namespace SelveTra.Log
{
    /// <summary>
    /// Its debug lines follow their own switch, IsShowMarsProxyDebugLog, not the IsShowDebugLog
    /// switch shared by the chip, print and test logs.
    /// </summary>
    public class MarsProxyLog : BaseLog
    {
        /// <summary>
        /// Passes the folder path and the area name to BaseLog; the static methods use only the
        /// single instance created below.
        /// </summary>
        public MarsProxyLog(string rootPath) : base(rootPath, "MarsProxyLog") { }
        /// <summary>
        /// Built once during type initialization as the startup folder plus \LctLog\MarsProxyLog.
        /// It doubles as the lock object, so writes within this class are serialized, while the
        /// other log classes lock their own instances and can write at the same time.
        /// </summary>
        private static MarsProxyLog s_instance = new MarsProxyLog(System.Windows.Forms.Application.StartupPath + "\\LctLog\\" + "MarsProxyLog");

        /// <summary>
        /// No setting is consulted, so Info, Warn, Error, Excep and raw-text entries of this class
        /// cannot be switched off.
        /// </summary>
        public static void LogInfo(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Info ", content); } catch { } } }

        /// <summary>
        /// Only the exact string "0" suppresses the line; any other value of the setting lets it
        /// through. A GetSetting failure is swallowed by the catch and nothing is written.
        /// </summary>
        public static void LogDebug(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowMarsProxyDebugLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Debug", content); } } catch { } } }

        public static void LogWarning(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Warn ", content); } catch { } } }

        public static void LogError(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Error", content); } catch { } } }

        /// <summary>
        /// The path is fetched once, so the message line and the stack trace go to the same file.
        /// Holding the lock keeps the two writes adjacent relative to other callers of this class.
        /// A null ex throws on ex.Message inside the try, so nothing is written.
        /// </summary>
        public static void LogException(Exception ex)
        { lock (s_instance) { try { string LogPath = s_instance.GetLogPath(); s_instance.WriteLine(LogPath, "Excep", ex.Message); s_instance.WriteText(LogPath, ex.StackTrace); } catch { } } }

        /// <summary>
        /// Writes content without a level tag through WriteText, and no setting gates it.
        /// </summary>
        public static void LogText(string content)
        { lock (s_instance) { try { s_instance.WriteText(s_instance.GetLogPath(), content); } catch { } } }
    }

    /// <summary>
    /// Same shape as the class above, but debug lines follow the shared IsShowDebugLog switch.
    /// Setting that switch to "0" also silences debug output of PrintLog and TestLog.
    /// </summary>
    public class ChipLog : BaseLog
    {
        public ChipLog(string rootPath) : base(rootPath, "ChipLog") { }
        /// <summary>
        /// Its own folder (\LctLog\ChipLog) and its own lock, independent of every other area.
        /// </summary>
        private static ChipLog s_instance = new ChipLog(System.Windows.Forms.Application.StartupPath + "\\LctLog\\" + "ChipLog");

        public static void LogInfo(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Info ", content); } catch { } } }

        /// <summary>
        /// Reads IsShowDebugLog on every call, inside the lock, before writing.
        /// </summary>
        public static void LogDebug(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowDebugLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Debug", content); } } catch { } } }

        public static void LogWarning(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Warn ", content); } catch { } } }

        public static void LogError(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Error", content); } catch { } } }

        public static void LogException(Exception ex)
        { lock (s_instance) { try { string LogPath = s_instance.GetLogPath(); s_instance.WriteLine(LogPath, "Excep", ex.Message); s_instance.WriteText(LogPath, ex.StackTrace); } catch { } } }

        public static void LogText(string content)
        { lock (s_instance) { try { s_instance.WriteText(s_instance.GetLogPath(), content); } catch { } } }
    }

    /// <summary>
    /// Differs from ChipLog only in the area name passed to BaseLog and the folder,
    /// \LctLog\PrintLog; debug lines share the IsShowDebugLog switch.
    /// </summary>
    public class PrintLog : BaseLog
    {
        public PrintLog(string rootPath) : base(rootPath, "PrintLog") { }
        private static PrintLog s_instance = new PrintLog(System.Windows.Forms.Application.StartupPath + "\\LctLog\\" + "PrintLog");

        public static void LogInfo(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Info ", content); } catch { } } }

        public static void LogDebug(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowDebugLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Debug", content); } } catch { } } }

        public static void LogWarning(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Warn ", content); } catch { } } }

        public static void LogError(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Error", content); } catch { } } }

        public static void LogException(Exception ex)
        { lock (s_instance) { try { string LogPath = s_instance.GetLogPath(); s_instance.WriteLine(LogPath, "Excep", ex.Message); s_instance.WriteText(LogPath, ex.StackTrace); } catch { } } }

        public static void LogText(string content)
        { lock (s_instance) { try { s_instance.WriteText(s_instance.GetLogPath(), content); } catch { } } }
    }

    /// <summary>
    /// Only debug output is gated, by its own switch IsShowAutoSetDebugLog; the other levels are
    /// written unconditionally.
    /// </summary>
    public class AutoSetLog : BaseLog
    {
        public AutoSetLog(string rootPath) : base(rootPath, "AutoSetLog") { }
        private static AutoSetLog s_instance = new AutoSetLog(System.Windows.Forms.Application.StartupPath + "\\LctLog\\" + "AutoSetLog");

        public static void LogInfo(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Info ", content); } catch { } } }

        /// <summary>
        /// With IsShowAutoSetDebugLog at "0", debug lines from this area are dropped while debug
        /// lines from other areas are unaffected.
        /// </summary>
        public static void LogDebug(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowAutoSetDebugLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Debug", content); } } catch { } } }

        public static void LogWarning(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Warn ", content); } catch { } } }

        public static void LogError(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Error", content); } catch { } } }

        public static void LogException(Exception ex)
        { lock (s_instance) { try { string LogPath = s_instance.GetLogPath(); s_instance.WriteLine(LogPath, "Excep", ex.Message); s_instance.WriteText(LogPath, ex.StackTrace); } catch { } } }

        public static void LogText(string content)
        { lock (s_instance) { try { s_instance.WriteText(s_instance.GetLogPath(), content); } catch { } } }
    }

    /// <summary>
    /// One switch, IsShowMonitorRefreshLog, gates Info, Debug, Warn, Error and Excep alike. With it
    /// at "0", even errors and exceptions from this area are dropped; only LogText still writes.
    /// </summary>
    public class MonitorRefreshLog : BaseLog
    {
        public MonitorRefreshLog(string rootPath) : base(rootPath, "MonitorRefreshLog") { }
        private static MonitorRefreshLog s_instance = new MonitorRefreshLog(System.Windows.Forms.Application.StartupPath + "\\LctLog\\" + "MonitorRefreshLog");

        /// <summary>
        /// The switch test sits inside the lock and the try, so a failing GetSetting is swallowed
        /// and the line is not written.
        /// </summary>
        public static void LogInfo(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowMonitorRefreshLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Info ", content); } } catch { } } }

        public static void LogDebug(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowMonitorRefreshLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Debug", content); } } catch { } } }

        public static void LogWarning(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowMonitorRefreshLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Warn ", content); } } catch { } } }

        public static void LogError(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowMonitorRefreshLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Error", content); } } catch { } } }

        /// <summary>
        /// The switch is tested before ex.Message is read, so with the switch at "0" a null ex is
        /// ignored without reaching the catch.
        /// </summary>
        public static void LogException(Exception ex)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowMonitorRefreshLog") != "0") { string LogPath = s_instance.GetLogPath(); s_instance.WriteLine(LogPath, "Excep", ex.Message); s_instance.WriteText(LogPath, ex.StackTrace); } } catch { } } }

        /// <summary>
        /// Not gated: raw text is written even when IsShowMonitorRefreshLog is "0".
        /// </summary>
        public static void LogText(string content)
        { lock (s_instance) { try { s_instance.WriteText(s_instance.GetLogPath(), content); } catch { } } }
    }

    /// <summary>
    /// Same all-levels gating as MonitorRefreshLog, but under IsShowSmartBrightLog, so the two
    /// areas can be silenced independently.
    /// </summary>
    public class SmartBrightLog :BaseLog
    {
        public SmartBrightLog(string rootPath) : base(rootPath, "SmartBrightLog") { }
        private static SmartBrightLog s_instance = new SmartBrightLog(System.Windows.Forms.Application.StartupPath + "\\LctLog\\" + "SmartBrightLog");

        public static void LogInfo(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowSmartBrightLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Info ", content); } } catch { } } }

        public static void LogDebug(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowSmartBrightLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Debug", content); } } catch { } } }

        public static void LogWarning(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowSmartBrightLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Warn ", content); } } catch { } } }

        public static void LogError(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowSmartBrightLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Error", content); } } catch { } } }

        public static void LogException(Exception ex)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowSmartBrightLog") != "0") { string LogPath = s_instance.GetLogPath(); s_instance.WriteLine(LogPath, "Excep", ex.Message); s_instance.WriteText(LogPath, ex.StackTrace); } } catch { } } }

        /// <summary>
        /// Like the other LogText methods, ignores the switch and writes raw text.
        /// </summary>
        public static void LogText(string content)
        { lock (s_instance) { try { s_instance.WriteText(s_instance.GetLogPath(), content); } catch { } } }
    }

    /// <summary>
    /// Same rules as ChipLog and PrintLog: only debug output is gated, by the shared
    /// IsShowDebugLog.
    /// </summary>
    public class TestLog : BaseLog
    {
        public TestLog(string rootPath) : base(rootPath, "TestLog") { }
        private static TestLog s_instance = new TestLog(System.Windows.Forms.Application.StartupPath + "\\LctLog\\" + "TestLog");

        public static void LogInfo(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Info ", content); } catch { } } }

        public static void LogDebug(string content)
        { lock (s_instance) { try { if (Config.Config.GetSetting("IsShowDebugLog") != "0") { s_instance.WriteLine(s_instance.GetLogPath(), "Debug", content); } } catch { } } }

        public static void LogWarning(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Warn ", content); } catch { } } }

        public static void LogError(string content)
        { lock (s_instance) { try { s_instance.WriteLine(s_instance.GetLogPath(), "Error", content); } catch { } } }

        /// <summary>
        /// Writes the message with the "Excep" tag, then the stack trace as raw text, both under
        /// one lock.
        /// </summary>
        public static void LogException(Exception ex)
        { lock (s_instance) { try { string LogPath = s_instance.GetLogPath(); s_instance.WriteLine(LogPath, "Excep", ex.Message); s_instance.WriteText(LogPath, ex.StackTrace); } catch { } } }

        public static void LogText(string content)
        { lock (s_instance) { try { s_instance.WriteText(s_instance.GetLogPath(), content); } catch { } } }
    }
}
