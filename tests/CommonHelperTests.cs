/*
 * Checks the CommonHelper utilities by calling each one with small inputs and comparing the
 * results with expected values. The areas covered are byte and number packing, struct marshalling,
 * date and Unix-time conversion, and DataTable comparison, conversion, paging and file storage.
 * Text parsing, IP and HTTP helpers, file reading, the debug print log and NumericUpDown clamping
 * are covered too. The HTTP test runs a local server for one request on a background thread. The
 * print-log test switches the shared IsShowDebugLog setting on and back off, so it relies on tests
 * running one at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SelveTra.Tests
{
    public class CommonHelperTests
    {
        /// <summary>
        /// Pack = 1 removes padding, so the struct marshals to exactly 1 + 2 + 4 = 7 bytes, which
        /// the byte comparison below relies on.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Head
        {
            public byte Kind;
            public ushort Length;
            public uint Value;
        }

        /// <summary>
        /// Its public properties map by name to the Id and Name columns in the table conversion
        /// test.
        /// </summary>
        public class Item
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void NumbersBytesAndHexConvert()
        {
            // The expected bytes show little-endian order: the low byte 0x34 comes first.
            Assert.Equal(new byte[] { 0x34, 0x12 }, CommonHelper.IntToBytesNew(0x1234));
            Assert.Equal(0x1234, CommonHelper.BytesToIntTwo(new byte[] { 0x34, 0x12 }));
            // BuildUInt32 places its first argument in the lowest byte. With three arguments the
            // top byte is zero, giving 0x030201.
            Assert.Equal(0x04030201u, CommonHelper.BuildUInt32(1, 2, 3, 4));
            Assert.Equal(0x030201u, CommonHelper.BuildUInt32(1, 2, 3));
            // The two ushort-to-byte converters differ only in byte order: the first writes the
            // low byte first, the second the high byte first.
            Assert.Equal(new byte[] { 0x34, 0x12 }, CommonHelper.UshortArrayToByteArray(new ushort[] { 0x1234 }));
            Assert.Equal(new byte[] { 0x12, 0x34 }, CommonHelper.UshortArrayToByteArray2(new ushort[] { 0x1234 }));
            // With true, each pair is read high byte first, and with false low byte first. The
            // overload without the flag matches true here.
            Assert.Equal(new ushort[] { 0x1234, 0x5678 }, CommonHelper.ByteArrayToUshortArray(new byte[] { 0x12, 0x34, 0x56, 0x78 }, true));
            Assert.Equal(new ushort[] { 0x3412 }, CommonHelper.ByteArrayToUshortArray(new byte[] { 0x12, 0x34 }, false));
            Assert.Equal(new ushort[] { 0x1234 }, CommonHelper.ByteArrayToUshortArray(new byte[] { 0x12, 0x34 }));
            Assert.Equal(new ushort[] { 0x1234 }, CommonHelper.ByteArrayToUshortArrayNew(new byte[] { 0x34, 0x12 }));
            // An odd byte count cannot form whole ushorts, and the expected result is null rather
            // than a shorter array.
            Assert.Null(CommonHelper.ByteArrayToUshortArray(new byte[] { 1, 2, 3 }, true));
            // ByteArrayToUintArray reads four bytes big-endian, so 1,2,3,4 gives 0x01020304. The
            // three-byte variant reads little-endian, so 1,2,3 gives 0x030201.
            Assert.Equal(new uint[] { 0x01020304 }, CommonHelper.ByteArrayToUintArray(new byte[] { 1, 2, 3, 4 }));
            Assert.Equal(new uint[] { 0x030201 }, CommonHelper.ByteArrayToUintArray3(new byte[] { 1, 2, 3 }));
            // UintToBytes and UlongToBytes both write the least significant byte first.
            Assert.Equal(new byte[] { 4, 3, 2, 1 }, CommonHelper.UintToBytes(0x01020304));
            Assert.Equal(new byte[] { 8, 7, 6, 5, 4, 3, 2, 1 }, CommonHelper.UlongToBytes(0x0102030405060708));
            // SubBytes takes a start index and a count. Without a count it runs to the end of the
            // array.
            Assert.Equal(new byte[] { 2, 3 }, CommonHelper.SubBytes(new byte[] { 1, 2, 3, 4 }, 1, 2));
            Assert.Equal(new byte[] { 3, 4 }, CommonHelper.SubBytes(new byte[] { 1, 2, 3, 4 }, 2));
            // ByteArrayToHexString writes two upper-case digits per byte with no separator.
            // ByteArrayToStringBy16 writes unpadded lower-case hex separated by spaces.
            Assert.Equal("0AFF", CommonHelper.ByteArrayToHexString(new byte[] { 0x0a, 0xff }));
            Assert.Equal("a ff", CommonHelper.ByteArrayToStringBy16(new byte[] { 0x0a, 0xff }));
            // The second argument is the number base and the third the items per line. With three
            // bytes at two per line, each item is followed by a space, CRLF follows the second
            // item, and the last item has no trailing space.
            Assert.Equal("1 2 \r\n3", CommonHelper.ByteArrayToStr(new byte[] { 1, 2, 3 }, 16, 2));
            Assert.Equal("1 \r\n2", CommonHelper.UshortArrayToStr(new ushort[] { 1, 2 }, 10, 1));

            // Length 0x0102 and Value 0x03040506 are laid out little-endian after Kind, giving 7,
            // 2, 1, 6, 5, 4, 3.
            Head head = new Head { Kind = 7, Length = 0x0102, Value = 0x03040506 };
            byte[] bytes = CommonHelper.StructToBytes(head);
            Assert.Equal(new byte[] { 7, 2, 1, 6, 5, 4, 3 }, bytes);
            // The generic and the Type-based BytesToStruct both rebuild the same struct from those
            // seven bytes.
            Assert.Equal(head, CommonHelper.BytesToStruct<Head>(bytes));
            Assert.Equal(head, CommonHelper.BytesToStruct(bytes, typeof(Head)));
        }

        [Fact]
        public void DatesConvertBothWays()
        {
            // xDateSeconds counts seconds since 1970-01-01 with no zone shift. 2024-03-01 01:01:01
            // is that day's midnight value plus 3600 + 60 + 1 = 3661.
            Assert.Equal(1704067200u, CommonHelper.xDateSeconds(new DateTime(2024, 1, 1)));
            Assert.Equal(1709251200u + 3661, CommonHelper.xDateSeconds(new DateTime(2024, 3, 1, 1, 1, 1)));
            // GetGMTDateTime reverses it, also with no shift: one second before the 2024 value is
            // the last second of 2023, and the leap-day round trip covers February 29.
            Assert.Equal(new DateTime(2023, 12, 31, 23, 59, 59), CommonHelper.GetGMTDateTime(1704067199));
            Assert.Equal(new DateTime(2024, 2, 29, 12, 0, 0), CommonHelper.GetGMTDateTime(CommonHelper.xDateSeconds(new DateTime(2024, 2, 29, 12, 0, 0))));
            // FromUnixTime adds eight hours, so 10 seconds gives 08:00:10. ConvertToUnixTime
            // removes the same eight hours, so the round trip is exact.
            Assert.Equal(new DateTime(1970, 1, 1, 8, 0, 10), CommonHelper.FromUnixTime(10));
            Assert.Equal(1700000000, CommonHelper.ConvertToUnixTime(CommonHelper.FromUnixTime(1700000000)));

            DateTime time = new DateTime(2024, 3, 1, 12, 34, 56, 789);
            // The millisecond format keeps all 789 milliseconds, so StringToDateTime can restore
            // the exact value.
            Assert.Equal(time, CommonHelper.StringToDateTime(CommonHelper.DateTimeToString_yyyy_MM_dd_HH_mm_ss_fff(time)));
            Assert.Equal("20240301123456", CommonHelper.DateTimeToString_yyyyMMddHHmmss(time));
            Assert.Equal("2024-03-01/12:34:56", CommonHelper.DateTimeToString_yyyy_MM_dd_HH_mm_ss2(time));
            Assert.Equal("2024-03-01 12:34:56", CommonHelper.DateTimeToString_yyyy_MM_dd_HH_mm_ss(time));

            // GetAllYearMonth lists every yyyyMM from start to end inclusive and rolls the year
            // over after month 12.
            Assert.Equal(new[] { "202311", "202312", "202401", "202402" }, CommonHelper.GetAllYearMonth("202311", "202402"));
            Assert.Equal(new[] { "202401", "202402", "202403" }, CommonHelper.GetAllYearMonth("202401", "202403"));
            // From 202212 to 202401 is 14 months, so index 12 lands on 202312 and index 13 on
            // 202401.
            List<string> years = CommonHelper.GetAllYearMonth("202212", "202401");
            Assert.Equal(14, years.Count);
            Assert.Equal(new[] { "202212", "202301", "202312", "202401" }, new[] { years[0], years[1], years[12], years[13] });
            // A start after the end gives an empty list, not an error.
            Assert.Empty(CommonHelper.GetAllYearMonth("202402", "202311"));
        }

        /// <summary>
        /// Builds a table named Items with an int Id column and a string Name column. Each object
        /// array becomes one row, in column order.
        /// </summary>
        private static DataTable Table(params object[][] rows)
        {
            DataTable table = new DataTable("Items");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table;
        }

        [Fact]
        public void TablesCompareAndFindNewUpdatedAndDeletedRows()
        {
            DataTable one = Table(new object[] { 1, "a" }, new object[] { 2, "b" }, new object[] { 4, "d" });
            // CompareTable gives true for a copy with the same rows. It gives false when any cell
            // differs or when one side is null.
            Assert.True(CommonHelper.CompareTable(one, one.Copy()));
            Assert.False(CommonHelper.CompareTable(one, Table(new object[] { 1, "a" }, new object[] { 2, "x" }, new object[] { 4, "d" })));
            Assert.False(CommonHelper.CompareTable(one, null));

            DataTable dtNew, dtUpdate, dtDelete;
            DataTable two = Table(new object[] { 1, "a" }, new object[] { 2, "x" }, new object[] { 3, "c" });
            // With Id as the key, Id 3 (only in two) is new, Id 2 (Name changed) is updated and Id
            // 4 (only in one) is deleted. The unchanged Id 1 appears in none of them, and any
            // difference makes the result false.
            Assert.False(CommonHelper.CompareTable(one, two, out dtNew, out dtUpdate, out dtDelete, new[] { "Id" }));
            Assert.Equal(3, dtNew.Rows[0]["Id"]);
            Assert.Equal("x", dtUpdate.Rows[0]["Name"]);
            Assert.Equal(4, dtDelete.Rows[0]["Id"]);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { dtNew.Rows.Count, dtUpdate.Rows.Count, dtDelete.Rows.Count });
            Assert.True(CommonHelper.CompareTable(one, one.Copy(), out dtNew, out dtUpdate, out dtDelete, new[] { "Id" }));
            // With no old table, the whole new table comes back as dtNew: the same object, not a
            // copy.
            Assert.False(CommonHelper.CompareTable(null, two, out dtNew, out dtUpdate, out dtDelete, new[] { "Id" }));
            Assert.Same(two, dtNew);
        }

        [Fact]
        public void TablesConvertPageSaveAndLoad()
        {
            List<Item> items = new List<Item> { new Item { Id = 1, Name = "a" }, new Item { Id = 2, Name = "b" }, new Item { Id = 3, Name = "c" } };
            // ListToDataTable makes one column per property and one row per item, in list order.
            DataTable table = CommonHelper.ListToDataTable(items);
            Assert.Equal("b", table.Rows[1]["Name"]);
            Assert.Equal(new[] { "a", "b", "c" }, ((List<Item>)CommonHelper.DataTableToList<Item>(table)).ConvertAll(x => x.Name));
            Assert.Equal(3, CommonHelper.DataRowToModel<Item>(table.Rows[2]).Id);

            // Pages are numbered from 1: page 2 of size 2 over three rows holds only the third
            // row.
            DataTable page = CommonHelper.GetPagedTable(table, 2, 2);
            Assert.Equal(1, page.Rows.Count);
            Assert.Equal(3, page.Rows[0]["Id"]);
            // Page 0 returns the source table itself, and a page past the end gives an empty
            // table.
            Assert.Same(table, CommonHelper.GetPagedTable(table, 0, 2));
            Assert.Equal(0, CommonHelper.GetPagedTable(table, 3, 2).Rows.Count);

            // Reading the table through a DataReader into a DataSet yields an equal table.
            DataSet set = CommonHelper.ConvertDataReaderToDataSet(table.CreateDataReader());
            Assert.True(CommonHelper.CompareTable(table, set.Tables[0]));

            // The Tables subfolder does not exist yet, so this save also exercises creating the
            // folders on the way.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "\\Tables\\Items.dat";
            CommonHelper.SaveTable(file, table);
            Assert.True(CommonHelper.CompareTable(table, CommonHelper.LoadTable(file)));
            // Loading a missing file returns null instead of throwing.
            Assert.Null(CommonHelper.LoadTable(file + ".missing"));
            // Free takes the table by ref. Afterwards the variable still refers to a table, now
            // with no rows.
            CommonHelper.Free(ref table);
            Assert.Equal(0, table.Rows.Count);
        }

        [Fact]
        public void TextChecksAndParsing()
        {
            // A plate number needs the leading Chinese province character, and the same letters
            // and digits without it fail.
            Assert.True(CommonHelper.IsValidVehicleNum("京A12345"));
            Assert.False(CommonHelper.IsValidVehicleNum("A12345"));
            // Each digit character is replaced by its Chinese numeral on its own, so 10 becomes
            // one then zero. Other characters are kept as they are.
            Assert.Equal("第一零号", CommonHelper.NumberToChinese("第10号"));
            Assert.Equal("九", CommonHelper.NumberToChinese('9'));
            Assert.True(CommonHelper.IsIPFormat("192.168.0.1"));
            Assert.False(CommonHelper.IsIPFormat("192.168.0"));
            // GetEnum turns the text into the enum value with that name.
            Assert.Equal(ReplyPackageResult.timeout, CommonHelper.GetEnum<ReplyPackageResult>("timeout"));

            // Given the index of an opening bracket, the method returns the text inside and the
            // index of the matching closer, skipping the nested pair. Given a closing bracket, it
            // scans back to its opener at index 1.
            Assert.Equal(new object[] { "a{b}c", 7 }, CommonHelper.GetStrInBracketsAndTheOtherIndex("x{a{b}c}y", '{', 1));
            Assert.Equal(new object[] { "a{b}c", 1 }, CommonHelper.GetStrInBracketsAndTheOtherIndex("x{a{b}c}y", '}', 7));
            // If the character at the index is not the given bracket, or there is no bracket, the
            // result is null.
            Assert.Null(CommonHelper.GetStrInBracketsAndTheOtherIndex("x{a{b}c}y", '{', 0));
            Assert.Null(CommonHelper.GetStrInBracketsAndTheOtherIndex("xy", '{', 0));

            // JsonHandle adds each quoted key and value pair to the shared dictionary, and a later
            // call overwrites an existing key. A colon inside a quoted value such as 12:30 stays
            // part of the value.
            Lazy<Dictionary<string, string>> values = new Lazy<Dictionary<string, string>>();
            CommonHelper.JsonHandle("\"a\":\"1\",\"time\":\"12:30\"", ref values);
            CommonHelper.JsonHandle("\"a\":\"2\"", ref values);
            Assert.Equal("2", values.Value["a"]);
            Assert.Equal("12:30", values.Value["time"]);

            // UnitArray joins the two arrays in order.
            Assert.Equal(new[] { "a", "b", "c" }, CommonHelper.UnitArray(new[] { "a" }, new[] { "b", "c" }));
            Encoding gbk = Encoding.GetEncoding("GBK");
            // ByteArrayToString decodes as GBK, so mixed Chinese and ASCII text encoded as GBK
            // comes back unchanged.
            Assert.Equal("中文abc汉字", CommonHelper.ByteArrayToString(gbk.GetBytes("中文abc汉字")));
        }

        [Fact]
        public void AddressesPingAndPost()
        {
            Assert.Equal("192.168.1.20", CommonHelper.IntToIp(CommonHelper.IpToInt("192.168.1.20")));
            Assert.Equal(0x7F000001, CommonHelper.IpToInt("127.0.0.1"));
            Assert.Equal("127.0.0.1", CommonHelper.GetIpString(0x0100007F));
            IPAddress address;
            // The local address only has to parse as an IP address, since its value depends on the
            // machine.
            Assert.True(IPAddress.TryParse(CommonHelper.GetInternalIP(), out address));
            Assert.True(CommonHelper.Ping("127.0.0.1"));
            // An empty host gives false rather than an exception.
            Assert.False(CommonHelper.Ping(""));

            // Port 0 lets the system choose a free port, which is released again for HttpListener
            // to use.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                // The server answers exactly one request, echoing its content type and body, so
                // the reply shows what PostRequest sent.
                Thread server = new Thread(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(context.Request.ContentType + " " + body);
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                });
                server.Start();
                // PostRequest sends the text as application/json. The Chinese character surviving
                // the round trip shows both the request body and the reply are read as UTF-8.
                Assert.Equal("application/json {\"a\":\"中\"}", CommonHelper.PostRequest("{\"a\":\"中\"}", "http://127.0.0.1:" + port + "/api"));
                // Join waits until the server thread has closed its response, before the listener
                // is disposed.
                server.Join();
            }
        }

        [Fact]
        public void FilesAreReadAndBytesPrintedToThePrintLog()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            File.WriteAllBytes(file, new byte[] { 0x41, 0x00, 0xff });
            // ReadBinFormFile returns the raw bytes, including zero and 0xff.
            Assert.Equal(new byte[] { 0x41, 0x00, 0xff }, CommonHelper.ReadBinFormFile(file));
            File.WriteAllText(file, "text\r\nlines");
            Assert.Equal("text\r\nlines", CommonHelper.ReadFile(file));
            // A missing file gives an empty string instead of an exception.
            Assert.Equal(string.Empty, CommonHelper.ReadFile(file + ".missing"));

            string mark = Guid.NewGuid().ToString("N");
            // Print writes only while IsShowDebugLog is 1. The setting is set back to 0 afterwards
            // so later tests start from the default.
            Config.Config.SetSetting("IsShowDebugLog", "1");
            CommonHelper.Print(new byte[] { 0x0a, 0xff, 0x01 });
            CommonHelper.Print(mark);
            Config.Config.SetSetting("IsShowDebugLog", "0");
            string printLog = File.ReadAllText(Path.Combine(Application.StartupPath, "LctLog", "PrintLog", "PrintLog", DateTime.Now.ToString("yyyyMMdd") + ".log"));
            // A byte array is written as unpadded lower-case hex, each byte followed by a space,
            // after a Debug tag with the time.
            Assert.Matches(@"\[Debug [^\]]+\] a ff 1 ", printLog);
            Assert.Contains(mark, printLog);
            string logged = null;
            // With a callback, the hex text is handed to it: one byte 0x10 gives 10 with no
            // trailing space.
            CommonHelper.Print(new byte[] { 0x10 }, text => logged = text);
            Assert.Equal("10", logged);
            // Memory is given as a whole number of megabytes with an MB suffix and no leading
            // zero.
            Assert.Matches(@"^[1-9]\d*MB$", CommonHelper.GetCurrentProcessMemory());
        }

        [Fact]
        public void NumericUpDownIsClampedToItsRange()
        {
            NumericUpDown numeric = new NumericUpDown { Minimum = 2, Maximum = 10 };
            // Values above Maximum or below Minimum are clamped to the nearer bound rather than
            // throwing.
            CommonHelper.SetNumericUpDownControlValue(numeric, 15);
            Assert.Equal(10, numeric.Value);
            CommonHelper.SetNumericUpDownControlValue(numeric, -3);
            Assert.Equal(2, numeric.Value);
            CommonHelper.SetNumericUpDownControlValue(numeric, 5);
            // An in-range value is set as it is and shows in the control's text.
            Assert.Equal("5", numeric.Text);
        }
    }
}
