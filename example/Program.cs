/*
 * Runs each library helper once, in sequence, and prints what it produced. It reads, changes and
 * rereads an XML setting, writes a line through two loggers and reads it back from their files,
 * runs a two-action asynchronous chain and queues two commands on a worker thread. It ends by
 * writing and reading an INI value. Only the asynchronous step needs its order enforced: Main
 * blocks on an event until that step's callback has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Nova.LCT.FloorTileScreen.Common;
using SelveTra;
using SelveTra.Log;
using SelveTra.Other;
using SelveTra.Other.AsyncCommand;

namespace SelveTra.Example
{
    /// <summary>
    /// Command that only prints its name, so the console shows which queued command the worker ran
    /// and in what order.
    /// </summary>
    internal class PrintCmd : ICmd
    {
        private readonly string _name;

        public PrintCmd(string name)
        {
            _name = name;
        }

        public void Execute()
        {
            Console.WriteLine("BaseCmdHandler ran " + _name);
        }
    }

    internal static class Program
    {
        /// <summary>
        /// Reads the whole file to return its final line, which shows the line a logger just
        /// appended. It expects at least one line, because an empty file gives index -1, which
        /// throws.
        /// </summary>
        private static string LastLine(string file)
        {
            string[] lines = File.ReadAllLines(file);
            return lines[lines.Length - 1];
        }

        private static void Main()
        {
            // XML settings: LctConfig\Config.xml beside the program, made from the defaults on first use
            Console.WriteLine("Config SenderMaxNumber = " + Config.Config.GetSetting("SenderMaxNumber"));
            // The value is written back to the XML file, so it lasts beyond this run as well as
            // into the next GetSetting.
            Config.Config.SetSetting("SenderMaxNumber", "24");
            Console.WriteLine("Config SenderMaxNumber after SetSetting = " + Config.Config.GetSetting("SenderMaxNumber"));

            // Logs: LctLog\Log\Log\<yyyyMMdd>.log and Log\ErrLog.txt
            Log.Log.LogInfo("example started");
            // The file name comes from today's date as yyyyMMdd, so a run that crosses midnight
            // between the log call and this read looks in the next day's file.
            Console.WriteLine("Log wrote: " + LastLine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LctLog", "Log", "Log", DateTime.Now.ToString("yyyyMMdd") + ".log")));
            LogHelpers.RecordErrorInfo("example error record");
            // This path is relative, so it resolves against the working directory and not against
            // the program folder used above.
            Console.WriteLine("LogHelpers wrote: " + LastLine(Path.Combine("Log", "ErrLog.txt")));

            // Two actions in order off this thread; the result comes back to the callback
            ManualResetEvent done = new ManualResetEvent(false);
            // Each action gets the shared argument array and returns a ResultData. Both return
            // Success, so the chain runs through to the second action, and that result reaches the
            // callback.
            List<Func<object[], ResultData>> actions = new List<Func<object[], ResultData>>
            {
                args => new ResultData { ReplyPackageResult = ReplyPackageResult.Success, ResultMsg = "first action" },
                args => new ResultData { ReplyPackageResult = ReplyPackageResult.Success, ResultMsg = "second action" },
            };
            // Execute returns at once and the actions run on a pool thread, which is why the
            // callback signals the event.
            new CommonAsyncCommand(actions, result =>
            {
                Console.WriteLine("CommonAsyncCommand result: " + result.ReplyPackageResult + ", " + result.ResultMsg);
                done.Set();
            }).Execute();
            // Without this wait, Main could move on, or end, before the callback prints.
            done.WaitOne();

            // Commands queued on a worker thread, run in order, then the thread stopped
            BaseCmdHandler handler = new BaseCmdHandler();
            // Start brings up the worker thread, which takes the queued commands one at a time in
            // the order given.
            handler.Start();
            handler.OnCmd(new PrintCmd("command 1"));
            handler.OnCmd(new PrintCmd("command 2"));
            // The command handler's test finds every queued command run and the worker thread
            // ended once Stop returns.
            handler.Stop();
            Console.WriteLine("BaseCmdHandler stopped");

            // INI settings
            string iniFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.ini");
            ConfigIni ini = new ConfigIni();
            // Writing a key that already exists in the section replaces its value.
            ini.PutSetting("Screen", "Brightness", "80", iniFile);
            string brightness;
            // A key that is not in the file comes back as the text NULL.
            ini.GetSettingValue("Screen", "Brightness", iniFile, out brightness);
            Console.WriteLine("ConfigIni [Screen] Brightness = " + brightness);
        }
    }
}
