/*
 * Static helpers for plain file logging under the process's current directory. RecordErrorInfo
 * appends timestamped blocks to Log\ErrLog.txt by default and swallows its own failures, so the
 * other helpers report their errors through it. RecordInfo_JSON and ReadFileContext write and read
 * a whole named file. WriteLog and WriteLogNew put entries into a per-day folder under log.
 * ClearHistoryLog removes old day folders and an oversized ErrLog.txt.
 */
using System;
using System.IO;

namespace SelveTra.Log
{
    public class LogHelpers
    {
        /// <summary>
        /// 记录到文件
        /// </summary>
        /// <param name="content">内容</param>
        /// <param name="fileName">文件名</param>
        public static void RecordErrorInfo(string content, string fileName= "ErrLog.txt", string firstFolderName = "Log")
        {
            // Every failure is swallowed here, including an unwritable folder, so this method
            // never throws and serves as the fallback for the other helpers.
            try
            {
                // IsNullOrEmpty is the extension below, so a null folder name does not throw; an
                // empty or null folder puts the file in the current directory.
                if (!firstFolderName.IsNullOrEmpty() && !Directory.Exists(firstFolderName))
                {
                    Directory.CreateDirectory(firstFolderName);
                }
                string finalFileName = ((firstFolderName.IsNullOrEmpty()) ? "" : firstFolderName + @"\") + fileName;
                using (StreamWriter streamWriter = new StreamWriter(finalFileName, true))
                {
                    // The leading \n plus WriteLine leaves a blank line before each --[yyyy-MM-dd
                    // HH:mm:ss]--- separator, and the content follows on its own line.
                    streamWriter.WriteLine("\n--[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "]-------------------------------------------------------");
                    streamWriter.WriteLine(content);
                    streamWriter.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 记录到文件
        /// </summary>
        /// <param name="ex">异常信息</param>
        /// <param name="fileName">文件名</param>
        public static void RecordErrorInfo(Exception ex, string fileName = "ErrLog.txt", string firstFolderName = "Log")
        {
            try
            {
                if (!firstFolderName.IsNullOrEmpty() && !Directory.Exists(firstFolderName))
                {
                    Directory.CreateDirectory(firstFolderName);
                }
                string finalFileName = ((firstFolderName.IsNullOrEmpty()) ? "" : firstFolderName + @"\") + fileName;
                using (StreamWriter streamWriter = new StreamWriter(finalFileName, true))
                {
                    streamWriter.WriteLine("\n--[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "]-------------------------------------------------------");
                    // Message and StackTrace go on separate lines. An exception that was never
                    // thrown has a null trace, which WriteLine prints as an empty line.
                    streamWriter.WriteLine(ex.Message);
                    streamWriter.WriteLine(ex.StackTrace);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        public static void RecordInfo_JSON(string content, string fileName, string firstFolderName = "", bool clearAll = true)
        {
            try
            {
                if (!firstFolderName.IsNullOrEmpty() && !Directory.Exists(firstFolderName))
                {
                    Directory.CreateDirectory(firstFolderName);
                }
                string finalFileName = ((firstFolderName.IsNullOrEmpty()) ? "" : firstFolderName + @"\") + fileName;
                // With clearAll true the file is opened without append and replaced by this
                // content; with false the content is appended.
                using (StreamWriter streamWriter = new StreamWriter(finalFileName, !clearAll))
                {
                    streamWriter.WriteLine(content);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
            }
            catch (Exception ex)
            {
                RecordErrorInfo("ReadFileContext Error: firstFolderName = " + firstFolderName + " ,fileName = " + fileName + ",ErrorInfo:" + ex.Message, "ErrLog.txt", "Log");
            }
        }

        public static string ReadFileContext(string fileName, string firstFolderName = "")
        {
            try
            {
                // A missing folder returns an empty string without reading. A missing file or a
                // read error also returns empty after logging, so callers cannot tell an absent
                // file from an empty one.
                if (!firstFolderName.IsNullOrEmpty() && !Directory.Exists(firstFolderName))
                {
                    return "";
                }

                string finalFileName = ((firstFolderName.IsNullOrEmpty()) ? "" : firstFolderName + @"\") + fileName;

                return System.IO.File.ReadAllText(finalFileName);
            }
            catch (Exception ex)
            {
                RecordErrorInfo("ReadFileContext Error: firstFolderName = " + firstFolderName + " ,fileName = " + fileName + ",ErrorInfo:" + ex.Message, "ErrLog.txt", "Log");
            }
            return "";
        }

        /// <summary>
        /// 记录到文件
        /// </summary>
        /// <param name="ex">异常信息</param>
        /// <param name="LogAddress">文件名</param>
        public static void WriteLog(string ex, string LogAddress = "")
        {
            try
            {
                // A null name becomes empty, which gives a file named just .log in the day folder.
                if (LogAddress == null)
                {
                    LogAddress = "";
                }
                if (!Directory.Exists(Environment.CurrentDirectory + @"\log\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\"))
                {
                    Directory.CreateDirectory(Environment.CurrentDirectory + @"\log\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\");
                }
                // The path is CurrentDirectory\log\yyyy-MM-dd\<LogAddress>.log, with one folder
                // per day, which is the layout ClearHistoryLog prunes.
                LogAddress = Environment.CurrentDirectory + @"\log\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\" + LogAddress + ".log";
                StreamWriter streamWriter = new StreamWriter(LogAddress, true);
                // Each entry is a millisecond timestamp with a no-break space between date and
                // time, then @ and the text, followed by a blank line.
                streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd\u00A0HH:mm:ss:fff") + "@" + ex);
                streamWriter.WriteLine();
                streamWriter.Close();
            }
            catch (Exception ex2)
            {
                RecordErrorInfo(ex2.ToString());
            }
        }

        /// <summary>
        /// 记录到文件  去掉头
        /// </summary>
        /// <param name="ex">异常信息</param>
        /// <param name="LogAddress">文件名</param>
        public static void WriteLogNew(string ex, string LogAddress = "")
        {
            try
            {
                if (LogAddress == null)
                {
                    LogAddress = "";
                }
                if (!Directory.Exists(Environment.CurrentDirectory + @"\log\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\"))
                {
                    Directory.CreateDirectory(Environment.CurrentDirectory + @"\log\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\");
                }
                LogAddress = Environment.CurrentDirectory + @"\log\" + DateTime.Now.ToString("yyyy-MM-dd") + @"\" + LogAddress + ".log";
                // Opened without append, so the file holds only the most recent entry.
                StreamWriter streamWriter = new StreamWriter(LogAddress, false);
                streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd\u00A0HH:mm:ss:fff") + "@" + ex);
                streamWriter.WriteLine();
                streamWriter.Close();
            }
            catch (Exception ex2)
            {
                RecordErrorInfo(ex2.ToString());
            }
        }

        public static void ClearHistoryLog(int maxRemainDay=5)
        {
            try
            {
                if (Directory.Exists("log"))
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo("log");
                    DirectoryInfo[] directories = directoryInfo.GetDirectories();
                    if (directories != null && directories.Length != 0)
                    {
                        foreach (DirectoryInfo dayDirectory in directories)
                        {
                            try
                            {
                                // A folder name like yyyy-MM-dd loses its dashes and becomes a
                                // yyyyMMdd integer, which sorts in date order. A non-numeric name
                                // throws here, and only that folder is skipped.
                                int day = Convert.ToInt32(dayDirectory.Name.Replace("-", ""));
                                DateTime dateTime = DateTime.Now.AddDays(-maxRemainDay);
                                // With maxRemainDay 5, the cut-off is today minus five days. A
                                // folder from exactly five days ago equals the cut-off and is
                                // deleted; one from four days ago is kept.
                                if (day <= Convert.ToInt32(dateTime.ToString("yyyyMMdd")))
                                {
                                    Directory.Delete(dayDirectory.FullName, recursive: true);
                                }
                            }
                            catch (Exception ex)
                            {
                                RecordErrorInfo(ex.ToString());
                            }
                        }
                    }
                    FileInfo[] files = directoryInfo.GetFiles();
                    foreach (FileInfo fileInfo in files)
                    {
                        try
                        {
                            // 5242880 bytes is 5 × 1024 × 1024, so a match of 5 MiB or more is
                            // deleted.
                            if (fileInfo.FullName.Contains("ErrLog.txt") && fileInfo.Length >= 5242880)
                            {
                                File.Delete(fileInfo.FullName);
                                // The loop stops after the first oversized match, so at most one
                                // file is removed per call.
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            RecordErrorInfo(ex.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RecordErrorInfo(ex);
            }
        }

    }
    public static class OperatorHelperExt
    {
        /// <summary>
        /// 是否为空或null
        /// </summary>
        public static bool IsNullOrEmpty(this string sourStr)
        {
            // Extension methods can be called on a null reference, so this returns true for a null
            // string instead of throwing.
            return string.IsNullOrEmpty(sourStr);
        }
    }
}
