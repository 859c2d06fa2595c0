/*
 * Static front end for the general Log folder, using one shared BaseLog instance. Calls lock that
 * instance, so concurrent writes are serialized. Each call swallows its own exceptions, so logging
 * cannot throw into the caller. Level-tagged methods write a header with the level and time, and
 * LogText writes the content unchanged.
 */
using System;
using SelveTra.Config;
using System.Windows.Forms;

namespace SelveTra.Log
{   
    public class Log : BaseLog
    {
        /// <summary>
        /// Created on type initialization. The base appends Log to a root that already ends in Log,
        /// giving StartupPath\LctLog\Log\Log.
        /// </summary>
        private static Log s_instance = new Log(Application.StartupPath + @"\LctLog\" + "Log");

        public Log(string rootPath) : base(rootPath, "Log")//type为存放日志目录的名称，类似FileLog、DevelopLog
        {
        }

        public static void LogInfo(string content)
        {
            lock (s_instance)
            {
                try
                {
                    s_instance.WriteLine(s_instance.GetLogPath(), "Info ", content);
                }
                catch
                { }
            }
        }

        public static void LogDebug(string content)
        {
            lock (s_instance)
            {
                try
                {
                    // Only the exact setting value "0" turns debug entries off.
                    if (Config.Config.GetSetting("IsShowDebugLog") != "0")
                    {
                        s_instance.WriteLine(s_instance.GetLogPath(), "Debug", content);
                    }
                }
                catch
                { }
            }
        }

        public static void LogWarning(string content)
        {
            lock (s_instance)
            {
                try
                {
                    s_instance.WriteLine(s_instance.GetLogPath(), "Warn ", content);
                }
                catch
                { }
            }
        }

        public static void LogError(string content)
        {
            lock (s_instance)
            {
                try
                {
                    s_instance.WriteLine(s_instance.GetLogPath(), "Error", content);
                }
                catch
                { }
            }
        }

        public static void LogException(Exception ex)
        {
            lock (s_instance)
            {
                try
                {
                    string logPath = s_instance.GetLogPath();

                    // The message is written as a headed line, then the stack trace is written raw
                    // beneath it.
                    s_instance.WriteLine(logPath, "Excep", ex.Message);

                    //包含了Exception详细的堆栈信息，方便开发调试定位给代用
                    s_instance.WriteText(logPath, ex.StackTrace);
                }
                catch
                { }
            }
        }

        public static void LogText(string content)
        {
            lock (s_instance)
            {
                try
                {
                    s_instance.WriteText(s_instance.GetLogPath(), content);
                }
                catch
                { }
            }
        }
    }
}
