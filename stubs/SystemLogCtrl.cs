// Stand-in for the system logger of the larger program (not part of this library): it writes each
// error with its time to LctLog\SystemLog.log under the program folder, by itself and not through
// SelveTra.Log, whose cleanup calls it when it fails.
using System;
using System.IO;

namespace Nova.LCT.GigabitSystem.Log
{
    public static class SystemLogCtrl
    {
        private static readonly object s_locker = new object();

        public static void Error(string content)
        {
            lock (s_locker)
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LctLog");
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "SystemLog.log"), string.Format("[Error {0}] {1}\r\n", DateTime.Now, content));
            }
        }
    }
}
