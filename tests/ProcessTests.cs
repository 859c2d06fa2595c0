/*
 * Tests run CommonHelper's shell helpers on a Unix-like system. They check captured output, output
 * written to a dated log file, script runs with arguments, large output, a timed-out command and
 * finding and stopping a process by name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SelveTra.Tests
{
    public class ProcessTests
    {
        [Fact]
        public void CommandsReturnTheirOutput()
        {
            string mark = Guid.NewGuid().ToString("N");
            Assert.Equal("hello\n", CommonHelper.ExecCmd("echo hello"));
            // Calls that pass true as the last argument are expected to write their output into
            // this day's log file.
            string log = Path.Combine(Application.StartupPath, "LctLog", "Log", "Log", DateTime.Now.ToString("yyyyMMdd") + ".log");
            Assert.Equal(mark + "\n", CommonHelper.ExecCmd("echo " + mark, true));
            Assert.Contains(mark, File.ReadAllText(log));
            Assert.Equal("two\n", CommonHelper.ExecCmd2("echo two"));

            string script = Path.Combine(Path.GetTempPath(), mark + ".sh");
            File.WriteAllText(script, "#!/bin/sh\necho batch $1\n");
            CommonHelper.ExecCmd("chmod +x " + script);
            Assert.Equal("batch backup\n", CommonHelper.ExecBatch(script, "backup"));
            Assert.Equal("batch vbs\n", CommonHelper.ExecVBS(script, "vbs"));
            CommonHelper.ExecBatch(script, mark + "batch", true);
            Assert.Contains(mark + "batch", File.ReadAllText(log));
            // Runs on a task with a 10-second wait, so a stalled read fails the test instead of
            // hanging it.
            Task<string> large = Task.Run(() => CommonHelper.ExecCmd("seq 1 30000"));
            Assert.True(large.Wait(10000));
            // The expected length counts digits plus newlines: 9×2 + 90×3 + 900×4 + 9000×5 +
            // 20001×6 = 168894.
            Assert.Equal(168894, large.Result.Length);
            Assert.Equal(168894, CommonHelper.ExecCmd2("seq 1 30000").Length);
        }

        [Fact]
        public void ACommandPastItsTimeOutGivesFalse()
        {
            // The 11-second sleep is expected to exceed the time limit, which yields "false".
            Assert.Equal("false", CommonHelper.ExecCmd3("sleep 11"));
        }

        [Fact]
        public void ProcessesAreFoundByNameAndStopped()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string program = Path.Combine(dir, "stoptest");
            // Copying sleep under a unique name lets the name lookup match only this process.
            File.Copy("/bin/sleep", program);
            CommonHelper.ExecCmd("chmod +x " + program);
            Process process = Process.Start(program, "60");
            Assert.Equal(program, CommonHelper.GetProcessPath("stoptest"));
            CommonHelper.StopProcess("stoptest");
            Assert.True(process.WaitForExit(5000));
            // Once nothing is running under that name, the lookup gives an empty string.
            Assert.Equal("", CommonHelper.GetProcessPath("stoptest"));
        }
    }
}
