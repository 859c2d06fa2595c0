/*
 * Writes dated text log files into one folder per logger and removes old ones. The constructor
 * fixes the folder, GetLogPath picks today's file, and WriteLine or WriteText append to it. When a
 * write finds the day's file missing, it first deletes date-named files at least C_MaxLogFileCount
 * days old and then creates the file. Nothing here serializes writers, so the subclasses do their
 * own locking.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace SelveTra.Log
{
    public abstract class BaseLog
    {
        private readonly int C_MaxLogFileCount = 30; //默认最大保存30天日志

        private string m_logFileDir = string.Empty;
        protected BaseLog(string rootPath, string logFolderName)
        {
            // Root and folder are joined with a backslash, so a subclass root of
            // StartupPath\LctLog\X plus folder X resolves to StartupPath\LctLog\X\X.
            m_logFileDir = rootPath + @"\" + logFolderName;
            if (!Directory.Exists(m_logFileDir))
            {
                Directory.CreateDirectory(m_logFileDir);
            }
        }

        protected string GetLogPath()
        {
            // One file per local calendar day, named yyyyMMdd.log, so a new day starts a new file
            // on its own; ClearLogFiles relies on this eight-digit name.
            string filePath = string.Format(@"{0}\{1}.log", m_logFileDir, DateTime.Now.ToString("yyyyMMdd"));

            return filePath;
        }

        protected void WriteLine(String filePath, String level, String content)
        {
            //如果文件不存在，则新建文件，并且清除指定个数的文件
            FileInfo fileInfo = new FileInfo(filePath);
            // A missing file means this is the first write to a new day's file, so pruning runs
            // once per new file rather than on every write.
            if (!fileInfo.Exists)
            {
                ClearLogFiles(m_logFileDir, C_MaxLogFileCount);
                fileInfo.Create().Close();
            }

            // FileMode.Open fails on a missing file, which is why the file is created first. The
            // stream starts at offset 0, so the seek to the end is what makes each write an
            // append.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.Default);
                streamWriter.BaseStream.Seek(0, SeekOrigin.End);
                streamWriter.Write(string.Format("[{0} {1}] {2} \r\n", level, DateTime.Now, content));
                streamWriter.Flush();
                streamWriter.Close();
            }
        }

        protected void WriteText(String filePath, String content)//写入没有时间头信息的日志，主要用于一些异常的堆栈信息
        {
            //如果文件不存在，则新建文件，并且清除指定个数的文件
            FileInfo fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
            {
                ClearLogFiles(m_logFileDir, C_MaxLogFileCount);
                fileInfo.Create().Close();
            }

            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
            {
                StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.Default);
                streamWriter.BaseStream.Seek(0, SeekOrigin.End);
                streamWriter.Write(content);
                streamWriter.Write("\r\n");
                streamWriter.Flush();
                streamWriter.Close();
            }
        }

        private void DeleteFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        private void ClearLogFiles(string logRootPath, int saveCount)
        {
            string[] files = Directory.GetFiles(logRootPath, "*", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                string[] items = file.Split(new char[] { '\\', '/' });
                if (items != null && items.Length >= 2)
                {
                    try
                    {
                        string f = items.Last().Replace(".log", "");
                        // Names that are not eight characters once .log is removed are skipped. An
                        // eight-character name that is not a date throws in Parse; that error is
                        // logged and the file is kept.
                        if (f.Length == 8)
                        {
                            f = f.Substring(0, 4) + "-" + f.Substring(4, 2) + "-" + f.Substring(6, 2);
                            // Parse yields midnight of the file's date, so a file dated 30 days
                            // back gives d.Days of 30 and is deleted, while one dated 29 days back
                            // is kept.
                            TimeSpan d = DateTime.Now.Subtract(DateTime.Parse(f));
                            if (d.Days >= saveCount)
                            {
                                DeleteFile(file);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Nova.LCT.GigabitSystem.Log.SystemLogCtrl.Error(ex.ToString());
                    }
                }
            }
        }
    }
}
