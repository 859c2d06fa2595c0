/*
 * Static helpers for a Windows application. They convert integers to and from byte arrays in
 * little- and big-endian order, and render byte and ushort arrays as hex or other-base text. They
 * turn second counts into DateTime values and back, marshal structs to raw bytes, compare, page
 * and map DataTables and readers by property name, and run cmd.exe commands, batch files, pings
 * and Windows service checks. The class has no fields, so calls share no state. The byte builders
 * BuildUInt16, BuildUInt32 and UshortToBytes are the primitives the array converters call. Error
 * handling differs per method: some log through Log or PrintLog and return a fallback, while
 * others let exceptions reach the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Net.NetworkInformation;
using System.Data.Common;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceProcess;
using System.Windows.Forms;
using SelveTra.Log;

namespace SelveTra
{
    /// <summary>
    /// 通用方法类
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// 16进制转字节    ---地磁
        /// </summary>
        /// <param name="input">16进制整数</param>
        /// <returns>整数对应的字节数组</returns>
        public static byte[] IntToBytesNew(int input)
        {
            // Writes only the low 16 bits of input, little-endian: byte 0 holds bits 0-7 and byte
            // 1 holds bits 8-15. Higher bits are dropped, so 0x12345 gives {0x45, 0x23}.
            byte[] desValue = new byte[2];
            for (int i = 0; i < 2; i++)
                desValue[i] = (byte)((input & (0xFF << (i * 8))) >> (i * 8));
            return desValue;
        }
        /// <summary>
        /// 两个字节的数组转整型    --地磁
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static int BytesToIntTwo(byte[] bytes)
        {
            // Reads the first two bytes little-endian with bytes[0] as the low byte, so {0x34,
            // 0x12} gives 0x1234 = 4660. Extra bytes are ignored, and an array shorter than two
            // throws IndexOutOfRangeException.
            int result = 0;
            for (int i = 0; i < 2; i++)
                result += (((int)bytes[i]) << (i * 8));
            return result;
        }
        /// <summary>
        /// 将系统时间转化为秒数
        /// </summary>
        /// <param name="xdatenow"></param>
        /// <returns></returns>
        public static uint xDateSeconds(DateTime xdatenow)
        {
            // Counts seconds from 1970-01-01 00:00:00 to xdatenow from its calendar fields alone.
            // DateTime.Kind is never consulted, so the result follows the clock fields exactly as
            // given.
            int xsecond = 0;
            int minute = 60;
            int hour = 3600;
            int day = 86400;
            int cdate = 1970;
            // Days before each month in a non-leap year, indexed by Month - 1. The extra leap day
            // is added separately for months after February.
            int[] iXdate = new int[12] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334 };
            int[] iXdate2 = new int[2] { 365, 366 };
            int i = 0;
            xsecond += xdatenow.Second;
            xsecond += xdatenow.Minute * minute;
            xsecond += xdatenow.Hour * hour;
            xsecond += (xdatenow.Day - 1) * day;
            // Example: 2024-03-01 is in a leap year and after February, so 59 + 1 = 60 whole days
            // precede March 1.
            if (DateTime.IsLeapYear(xdatenow.Year) && xdatenow.Month > 2)
            {
                xsecond += (iXdate[xdatenow.Month - 1] + 1) * day;
            }
            else
            {
                xsecond += iXdate[xdatenow.Month - 1] * day;
            }
            // Whole years since 1970 are split into i leap years of 366 days and n - i plain years
            // of 365 days. For 2024, n is 54 and the years 1972 through 2020 give i = 13.
            int n = xdatenow.Year - cdate;
            for (int x = 0; x < n; x++)
            {
                if (DateTime.IsLeapYear(cdate + x)) { i++; };
            }
            // xsecond is an int. A total past int.MaxValue wraps negative in the default unchecked
            // context, and so does a year before 1970 (negative n). Either way Convert.ToUInt32
            // then throws OverflowException.
            xsecond += ((n - i) * iXdate2[0] + i * iXdate2[1]) * day;
            return Convert.ToUInt32(xsecond);
        }
        /// <summary>
        /// 将四个字节转、换为UInt32  ---地磁
        /// </summary>
        /// <param name="b1">最低位字节</param>
        /// <param name="b2">第二个字节</param>
        /// <param name="b3">第三个字节</param>
        /// <param name="b4">最高位字节</param>
        /// <returns>转换后的UInt32值</returns>
        public static uint BuildUInt32(byte b1, byte b2, byte b3, byte b4)
        {
            // Assembles a little-endian value in which b1 supplies bits 0-7 and b4 supplies bits
            // 24-31, so (0x78, 0x56, 0x34, 0x12) gives 0x12345678.
            return (((uint)b4 << 8 | b3) << 8 | b2) << 8 | b1;
        }
        /// <summary>
        /// 将三个字节转换为UInt32  ---地磁
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <param name="b3"></param>
        /// <returns></returns>
        public static uint BuildUInt32(byte b1, byte b2, byte b3)
        {
            // Three-byte little-endian value whose top byte is zero: (0x01, 0x02, 0x03) gives
            // 0x030201 = 197121.
            return (uint)b1 | (uint)(b2 << 8) | (uint)(b3 << 16);
        }


        /// <summary>
        /// 将ushort数组转换相应的字节数组
        /// </summary>
        /// <param name="array">ushort数组</param>
        /// <returns>转换后的字节数组</returns>
        public static byte[] UshortArrayToByteArray2(ushort[] array)
        {
            // Produces big-endian output. UshortToBytes returns the low byte first, so its two
            // bytes are written swapped, high then low: {0x1234} gives {0x12, 0x34}.
            byte[] data = new byte[array.Length * 2];
            // i indexes output bytes and j indexes input items, and both advance inside the body
            // at two bytes per item. The loop therefore stops exactly after the last of
            // array.Length items; an empty array gives an empty result.
            for (long i = 0, j = 0L; i < data.Length; )
            {
                byte[] bts = UshortToBytes(array[j++]);
                data[i++] = bts[1];
                data[i++] = bts[0];
            }
            return data;
        }
        /// <summary>
        /// 将ushort数组转换相应的字节数组
        /// </summary>
        /// <param name="array">ushort数组</param>
        /// <returns>转换后的字节数组</returns>
        public static byte[] UshortArrayToByteArray(ushort[] array)
        {
            // Little-endian counterpart of UshortArrayToByteArray2, keeping UshortToBytes'
            // low-first order: {0x1234} gives {0x34, 0x12}.
            byte[] data = new byte[array.Length * 2];
            for (long i = 0, j = 0L; i < data.Length; )
            {
                byte[] bts= UshortToBytes(array[j++]);
                data[i++] = bts[0];
                data[i++] = bts[1];
            }
            return data;
        }

        /// <summary>
        /// 将字节数组转为相对应的16进制字符串新方法--地磁
        /// </summary>
        /// <param name="array">输入的数组</param>
        public static string ByteArrayToStringNew(byte[] array)
        {
            // Each byte becomes lowercase, unpadded hex followed by a space and a CRLF, so every
            // value sits on its own line. {0x0A, 0xFF} gives "a", a space, a line break, then
            // "ff".
            int i = 0;
            StringBuilder builder = new StringBuilder();
            int toBase = 0x10;
            // The last byte is appended after the loop with no separator. An empty array makes the
            // final indexing throw IndexOutOfRangeException.
            while (i < array.Length - 1)
            {
                builder.Append(Convert.ToString(array[i++], toBase));
                builder.Append(' ');
                builder.Append("\r\n");
            }
            builder.Append(Convert.ToString(array[array.Length - 1], toBase));
            return builder.ToString();
        }

        /// <summary>
        /// 将字节数组转为相对应的16进制字符串新方法--地磁
        /// </summary>
        /// <param name="array">输入的数组</param>
        /// <param name="toBase">转换的进制</param>
        /// <param name="rowsLength">每行显示的位数</param>
        public static string ByteArrayToStr(byte[] array, int toBase, int rowsLength)
        {
            // Same layout as ByteArrayToStringNew, but in base toBase, which Convert.ToString
            // limits to 2, 8, 10 or 16, with a line break after every rowsLength values. i is
            // already incremented when tested, so with rowsLength 4 the break follows the 4th, 8th
            // and later values. A rowsLength of 0 throws DivideByZeroException once the array has
            // two or more bytes.
            int i = 0;
            StringBuilder builder = new StringBuilder();
            while (i < array.Length - 1)
            {
                builder.Append(Convert.ToString(array[i++], toBase));
                builder.Append(' ');
                if (i % rowsLength == 0)
                    builder.Append("\r\n");
            }
            builder.Append(Convert.ToString(array[array.Length - 1], toBase));
            return builder.ToString();
        }

        /// <summary>
        /// 将ushort数组转为相对应的16进制字符串
        /// </summary>
        /// <param name="array">输入的数组</param>
        public static string UshortArrayToStringNew(ushort[] array)
        {
            // Ushort version of ByteArrayToStringNew. The cast to int selects
            // Convert.ToString(int, int), so 0xABCD prints as "abcd" with no padding.
            int i = 0;
            StringBuilder builder = new StringBuilder();
            int toBase = 0x10;
            while (i < array.Length - 1)
            {
                builder.Append(Convert.ToString((int)array[i++], toBase));
                builder.Append(' ');
                builder.Append("\r\n");
            }
            builder.Append(Convert.ToString((int)array[array.Length - 1], toBase));
            return builder.ToString();
        }

        /// <summary>
        /// 将ushort数组转为相对应的16进制字符串
        /// </summary>
        /// <param name="array">输入的数组</param>
        /// <param name="toBase">转换的进制</param>
        /// <param name="rowsLength">每行显示的位数</param>
        public static string UshortArrayToStr(ushort[] array, int toBase, int rowsLength)
        {
            // Ushort form of ByteArrayToStr, with the same base limits, the same row-break rule
            // and the same exception on an empty array.
            int i = 0;
            StringBuilder builder = new StringBuilder();
            while (i < array.Length - 1)
            {
                builder.Append(Convert.ToString((int)array[i++], toBase));
                builder.Append(' ');
                if (i % rowsLength == 0)
                    builder.Append("\r\n");
            }
            builder.Append(Convert.ToString((int)array[array.Length - 1], toBase));
            return builder.ToString();
        }

        /// <summary>
        /// 字节数组转换为ushort数组
        /// </summary>
        /// <param name="array">字节数组</param>
        /// <param name="isBigPattern">高位在前是否</param>
        /// <returns>转换后的ushort数组</returns>
        public static ushort[] ByteArrayToUshortArray(byte[] array, bool isBigPattern)
        {
            // Odd lengths return null instead of throwing; an empty array yields an empty result.
            if (array.Length % 2 != 0)
                return null;
            ushort[] newArray = new ushort[array.Length / 2];
            for (long i = 0, j = 0L; i < array.Length; i++)
            {
                // The for-increment and the i++ inside the expression together advance i by two
                // per item. C# evaluates arguments left to right. In the big pattern, array[i + 1]
                // is the low byte and array[i] the high, so {0x12, 0x34} gives 0x1234. Otherwise
                // array[i] is read before i moves and array[i] after it, giving 0x3412.
                ushort v = isBigPattern ? BuildUInt16(array[i + 1], array[i++]) : BuildUInt16(array[i++], array[i]);
                newArray[j++] = v;
            }
            return newArray;
        }

        /// <summary>
        /// 字节数组转换为ushort数组    地磁
        /// </summary>
        /// <param name="array">字节数组</param>
        /// <returns>转换后的ushort数组</returns>
        public static ushort[] ByteArrayToUshortArray(byte[] array)
        {
            if (array.Length % 2 != 0)
                return null;
            ushort[] newArray = new ushort[array.Length / 2];
            for (long i = 0, j = 0L; i < array.Length; i++)
            {
                // Always big-endian, the same as the true branch of the two-argument overload:
                // {0x12, 0x34} gives 0x1234. Odd lengths return null.
                ushort v = BuildUInt16(array[i + 1], array[i++]);
                newArray[j++] = v;
            }
            return newArray;
        }

        /// <summary>
        /// 字节数组转换为ushort数组    --地磁
        /// </summary>
        /// <param name="array">字节数组</param>
        /// <returns>转换后的ushort数组</returns>
        public static ushort[] ByteArrayToUshortArrayNew(byte[] array)
        {
            if (array.Length % 2 != 0)
                return null;
            ushort[] newArray = new ushort[array.Length / 2];
            // Little-endian pairs read with a plain step of two: {0x12, 0x34} gives 0x3412.
            for (long i = 0, j = 0L; i < array.Length; i += 2)
            {
                ushort v = BuildUInt16(array[i], array[i + 1]);
                newArray[j++] = v;
            }
            return newArray;
        }

        /// <summary>
        /// 字节数组转换为uint数组
        /// </summary>
        /// <param name="array">字节数组</param>
        /// <returns>转换后的uint数组</returns>
        public static uint[] ByteArrayToUintArray(byte[] array)
        {
            // Lengths that are not a multiple of four return null.
            if (array.Length % 4 != 0)
                return null;
            uint[] newArray = new uint[array.Length / 4];
            for (long i = 0L, j = 0L; i < array.Length; i += 4)
            {
                // The arguments are passed in reverse, so the first byte of each group becomes the
                // most significant. {0x12, 0x34, 0x56, 0x78} gives 0x12345678 (big-endian).
                uint v = BuildUInt32(array[i + 3], array[i + 2], array[i + 1], array[i]);
                newArray[j++] = v;
            }
            return newArray;
        }
        /// <summary>
        /// 三个字节的数组转为uint
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static uint[] ByteArrayToUintArray3(byte[] array)
        {
            // Lengths that are not a multiple of three return null.
            if (array.Length % 3 != 0)
                return null;
            uint[] newArray = new uint[array.Length / 3];
            for (long i = 0L, j = 0L; i < array.Length; i += 3)
            {
                // Little-endian triples built by the three-byte BuildUInt32: {0x01, 0x02, 0x03}
                // gives 0x030201.
                uint v = BuildUInt32(array[i],array[i+1],array[i+2]);
                newArray[j++] = v;
            }
            return newArray;
        }

        /// <summary>
        /// GMT时间转换为本地时间
        /// </summary>
        /// <param name="Value">GMT时间，单位为秒</param>
        /// <returns></returns>
        public static DateTime GetGMTDateTime(long Value)
        {
            // Divides the second count into fixed 365-day years and takes the remainder as days,
            // hours, minutes and seconds. It then subtracts one day for each year divisible by
            // four from 1970 up to the computed year.
            long year = 1970L;
            long month = 1L;
            long day = 1L;
            long hour = 0L;
            long minute = 0L;
            long second = 0L;
            long Temp_Year = 0L;
            long Temp_Day = 0L;
            long Temp_Hour = 0L;
            long Temp_Minute = 0L;
            long Temp_Second = 0L;
            // Example: Value 31622400 (366 days) gives Temp_Year 1, so the year is 1971, with a
            // remainder of 86400, so Temp_Day is 1. Since 1970 is not divisible by four, runnian
            // is 0 and the result is 1971-01-02.
            Temp_Year = Value / (365L * 24L * 3600L);
            year += Temp_Year; //算出当前年份
            Temp_Day = (Value % (365L * 24L * 3600L)) / (3600L * 24L);//算出剩余天数
            int runnian = 0;//闰年数初始化
            // Leap years are counted by divisibility by four alone. The correction is applied
            // afterwards with AddDays, which can move the date back into the previous year when
            // Temp_Day is smaller than runnian.
            for (int i = 1970; i < year; i++)
            {
                if (i % 4 == 0)
                {
                    runnian = runnian + 1;
                }
            }
            Temp_Hour = (((Value % (365L * 24L * 3600L)) % (3600L * 24L)) / 3600L);
            hour = hour + Temp_Hour;
            Temp_Minute = (((Value % (365L * 24L * 3600L)) % (3600L * 24L)) % 3600L) / 60L;
            minute += Temp_Minute;
            Temp_Second = (((Value % (365L * 24L * 3600L)) % (3600L * 24L)) % 3600L) % 60L;
            second += Temp_Second;
            //根据时间戳获取到的时间
            DateTime dt = new DateTime((int)year, (int)month, (int)day, (int)hour, (int)minute, (int)second);
            return dt.AddDays(Temp_Day - runnian);
        }

        /// <summary>
        /// 获取本机IP地址
        /// </summary>
        public static string GetInternalIP()
        {
            // Returns the first IPv4 address in the DNS entry for the local host name, or the
            // full-width question mark if there is none. If the lookup throws, the error is logged
            // and an empty string is returned.
            try
            {
                string hostname = "？";
                foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    // Compares the enum name as text. "InterNetwork" is the IPv4 family, so IPv6
                    // entries are skipped.
                    if (address.AddressFamily.ToString() == "InterNetwork")
                    {
                        hostname = address.ToString();
                        break;
                    }
                }
                return hostname;
            }
            catch (Exception ex)
            {
                Log.Log.LogError(ex.ToString());
            }
            return string.Empty;
        }
        /// <summary>
        /// 时间戳转为C#格式时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static DateTime FromUnixTime(int timeStamp)
        {
            // The epoch is fixed at 08:00 on 1970-01-01, so timestamp 0 gives 1970-01-01 08:00:00
            // and 3600 gives 09:00:00. ConvertToUnixTime uses the same epoch and undoes it.
            DateTime dt = new DateTime(1970, 1, 1, 8, 0, 0);//构建一个过1970年1月1日8点的时间
            return dt.AddSeconds(timeStamp);//用这个时间加上参数传来的总秒数
        }

        /// <summary>
        /// C#格式时间转为时间戳
        /// </summary>
        /// <param name="tm"></param>
        /// <returns></returns>
        public static int ConvertToUnixTime(DateTime tm)
        {
            DateTime UnixEpoch = new DateTime(1970, 1, 1, 8, 0, 0);//构建一个过1970年1月1日8点的时间
            // Subtracts the same 08:00 epoch, so 1970-01-01 09:00:00 gives 3600. Convert.ToInt32
            // rounds fractional seconds to the nearest integer (ties to even) and throws
            // OverflowException outside the int range.
            return Convert.ToInt32(tm.Subtract(UnixEpoch).TotalSeconds);
        }
        /// <summary>
        /// 截取字节数组（从0开始）
        /// </summary>
        /// <param name="bytes">字节数组</param>
        /// <param name="len">截取长度</param>
        public static byte[] SubBytes(byte[] bytes, int index, int len)
        {
            // Copies bytes[index] through bytes[index + len - 1] into a new array. len 0 returns
            // an empty array, and a range past the end throws IndexOutOfRangeException.
            byte[] result = new byte[len];
            int j = 0;
            for (int i = index; i < len + index; i++)
            {
                result[j] = bytes[i];
                j++;
            }
            return result;
        }
        /// <summary>
        /// 截取字节数组（从0开始）
        /// </summary>
        /// <param name="bytes">字节数组</param>
        /// <param name="index">开始截取索引</param>
        public static byte[] SubBytes(byte[] bytes, int index)
        {
            // Copies from index to the end: with a 10-byte array and index 3, alen is 7. An index
            // equal to Length gives an empty array.
            int alen = bytes.Length - index;
            byte[] result = new byte[alen];
            int j = 0;
            for (int i = index; i < alen + index; i++)
            {
                result[j] = bytes[i];
                j++;
            }
            return result;
        }

        /// <summary>
        /// 结构体转为字节数组
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] StructToBytes(object obj)
        {
            //获取非托管用的字段长度  
            int iSize = Marshal.SizeOf(obj);  
            //创建字段数组  
            byte[] bytes = new byte[iSize];
            //为字节数组开辟非托管内存空间   
            IntPtr pStructure = Marshal.AllocHGlobal(iSize);  
            //将数据从托管内存封送到非托管内存  
            Marshal.StructureToPtr(obj, pStructure, false);  
            //从非托管内存中复制到托管的数组  
            Marshal.Copy(pStructure, bytes, 0, iSize);  
            //释放非托管内存  
            Marshal.FreeHGlobal(pStructure);  
            //返回自定义类型的Byte数组  
            return bytes;
        }

        /// <summary>
        /// 字节数组转为实体类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static T BytesToStruct<T>(byte[] bytes)
        {
            // Copies the first SizeOf(T) bytes into unmanaged memory and lets the marshaller
            // rebuild T, so the bytes must follow T's marshalled layout. An array shorter than
            // that size makes Marshal.Copy throw, and the finally block frees the buffer in either
            // case.
            System.Type type = typeof(T);
            // 结构体大小
            int size = Marshal.SizeOf(type);  
            // 分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);  
            object obj;
            try
            {
                // 将数据拷贝到分配好的内存空间
                Marshal.Copy(bytes, 0, structPtr, size);  
                // 将内存空间转换为目标结构体
                obj = Marshal.PtrToStructure(structPtr, type);  
            }
            finally
            {
                // 释放内存空间
                Marshal.FreeHGlobal(structPtr);
            }
            //转换结构体
            return (T)obj;
        }
        /// <summary>
        /// 字节数组转为实体类
        /// </summary>
        /// <param name="bytes">字节数组</param>
        /// <param name="strcutType">结构体类型</param>
        /// <returns></returns>
        public static object BytesToStruct(byte[] bytes, Type strcutType)
        {
            //得到结构体的大小
            int size = Marshal.SizeOf(strcutType);
            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            // Non-generic form of BytesToStruct<T> for a type known only at run time. The
            // structure is returned boxed, and the finally block frees the unmanaged buffer after
            // the return value is produced.
            try
            {
                //将byte数组拷贝到分配好的内存空间
                Marshal.Copy(bytes, 0,structPtr,size);
                //将内存空间转换为目标结构体并返回
                return Marshal.PtrToStructure(structPtr, strcutType);
            }
            finally
            {
                //释放内存空间
                Marshal.FreeHGlobal(structPtr);
            }
        }

        /// <summary>
        /// 比较表中的数据是否完全相同
        /// </summary>
        /// <param name="dtOne"></param>
        /// <param name="dtTwo"></param>
        /// <returns></returns>
        public static bool CompareTable(DataTable dtOne, DataTable dtTwo)
        {
            // Rows are compared by field values in column order through DataRowComparer.Default,
            // not by reference or row state.
            bool result = false;
            // A null table counts as different, and unequal row counts return false before any set
            // comparison.
            if (dtOne == null || dtTwo == null)
                return false;
            if (dtOne.Rows.Count != dtTwo.Rows.Count)
                return false;
            try
            {
                //获取一个表中有，另外一个表中没有的记录；  
                var newRows = dtOne.AsEnumerable().Except(dtTwo.AsEnumerable(), DataRowComparer.Default);
                //获取另一个表中有，本表中没有的记录；  
                var oldRows = dtTwo.AsEnumerable().Except(dtOne.AsEnumerable(), DataRowComparer.Default);
                //如果没有差异，则表示完全相同
                result = !(newRows.Any() | oldRows.Any());
            }catch (Exception ex)
            {
                ex.ToString();
                result = false;
                // Any failure during comparison is logged by message and reported as not equal.
                Log.Log.LogError(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 比较表中的数据是否完全相同，并且找出各自不同部分
        /// </summary>
        /// <param name="dtOne"></param>
        /// <param name="dtTwo"></param>
        /// <param name="dtNew">新增项</param>
        /// <param name="dtUpdate">更改的部分</param>
        /// <param name="dtDelete">减少的数据</param>
        /// <param name="keys">比较项的输入</param>
        /// <returns></returns>
        public static bool CompareTable(DataTable dtOne, DataTable dtTwo,out DataTable dtNew,out DataTable dtUpdate,out DataTable dtDelete,string[] keys)
        {
            // dtOne is treated as the old data and dtTwo as the new. Rows only in dtTwo go to
            // dtNew, rows whose key exists only in dtOne go to dtDelete, and rows that differ but
            // share key values go to dtUpdate.
            dtNew = null;
            dtUpdate = null;
            dtDelete = null;
            // A null table and a table with no rows are treated alike.
            bool dtOneIsNull = dtOne == null || dtOne.Rows.Count <= 0;
            bool dtTwoIsNull = dtTwo == null || dtTwo.Rows.Count <= 0;
            if (dtOneIsNull && dtTwoIsNull)
                return true;
            // When only one side has rows, that whole table (the same instance, not a copy) is
            // returned through dtNew or dtDelete, and the other outputs stay null.
            if (dtOneIsNull && !dtTwoIsNull)
            {
                dtNew = dtTwo;
                return false;
            }
            if (!dtOneIsNull && dtTwoIsNull)
            {
                dtDelete = dtOne;
                return false;
            }
            // All three result tables start as empty clones of dtTwo's schema.
            dtNew = dtTwo.Clone();
            dtUpdate = dtTwo.Clone();
            dtDelete = dtTwo.Clone();
            try
            {
                //获取一个表中有，另外一个表中没有的记录；  
                var newRows = dtOne.AsEnumerable().Except(dtTwo.AsEnumerable(), DataRowComparer.Default);
                //获取另一个表中有，本表中没有的记录；  
                var oldRows = dtTwo.AsEnumerable().Except(dtOne.AsEnumerable(), DataRowComparer.Default);
                // Equal row sets return true with all three result tables empty.
                if (!newRows.Any() && !oldRows.Any())
                    return true;
                // A dtOne row absent from dtTwo by value goes to dtDelete only if no dtTwo row has
                // the same key values. When the key does match, the change is recorded from the
                // dtTwo side instead.
                foreach (var row in newRows)
                {
                    //是否在二样式中找到值是二样式中没有删除了
                    DataRow[] rArr = dtTwo.Select(GetSelectStr(keys, row));
                    if (rArr == null || rArr.Length == 0)
                        dtDelete.ImportRow(row);
                }
                foreach (var row in oldRows)
                {
                    //是否在一样式中找到值是一样式中没有新增了
                    DataRow[] rArr = dtOne.Select(GetSelectStr(keys, row));
                    if (rArr == null || rArr.Length == 0)
                        dtNew.ImportRow(row);
                    else
                        dtUpdate.ImportRow(row);
                }
                // Any difference returns false, whichever out tables were filled.
                return false;
            }catch(Exception ex)
            {
                ex.ToString();
                // If an exception occurs, such as a key column missing from a row, it is logged
                // and false is returned. The out tables keep whatever rows were imported before
                // the failure.
                Log.Log.LogError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds a DataTable.Select filter by joining key='value' terms with " and ". Single
        /// quotes in values are doubled to stay inside the literal, so keys {Id, Name} with values
        /// 7 and a'b give Id='7' and Name='a''b'.
        /// </summary>
        private static string GetSelectStr(string[] keys, DataRow row)
        {
            if (keys == null || keys.Length == 0)
                return string.Empty;
            StringBuilder selectStr = new StringBuilder();
            foreach (var key in keys)
            {
                selectStr.AppendFormat("{0}='{1}' and ", key, row[key].ToString().Replace("'", "''"));
            }
            string tempKey = selectStr.ToString();
            // Removes the trailing " and " that the loop appends after the last term.
            return tempKey.Remove(tempKey.Length - " and ".Length);
        }

        /// <summary>
        /// 判断车牌是否符合车牌格式
        /// </summary>
        /// <param name="vNum"></param>
        /// <returns></returns>
        public static bool IsValidVehicleNum(string vNum)
        {
            // The pattern has no ^ or $ anchors, so Regex.IsMatch returns true when any substring
            // matches, and a longer string containing a valid plate also passes. A null vNum
            // throws ArgumentNullException.
            const string pattern = @"([京津沪渝冀豫云辽黑湘皖鲁新苏浙赣鄂桂甘晋蒙陕吉闽贵粤青藏川宁琼]{1}(([A-HJ-Z]{1}[A-HJ-NP-Z0-9]{5})|([A-HJ-Z]{1}(([DF]{1}[A-HJ-NP-Z0-9]{1}[0-9]{4})|([0-9]{5}[DF]{1})))|([A-HJ-Z]{1}[A-D0-9]{1}[0-9]{3}警)))|([0-9]{6}使)|((([沪粤川云桂鄂陕蒙藏黑辽渝]{1}A)|鲁B|闽D|蒙E|蒙H)[0-9]{4}领)|(WJ[京津沪渝冀豫云辽黑湘皖鲁新苏浙赣鄂桂甘晋蒙陕吉闽贵粤青藏川宁琼·•]{1}[0-9]{4}[TDSHBXJ0-9]{1})|([VKHBSLJNGCE]{1}[A-DJ-PR-TVY]{1}[0-9]{5})";
            return Regex.IsMatch(vNum, pattern);
        }

        /// <summary>
        /// 字节数组转换成汉字符串
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static String ByteArrayToString(byte[] array)
        {
            // Decodes mixed text byte by byte. Bytes up to 0x7F are emitted one at a time as
            // ASCII, while consecutive bytes above 0x7F are buffered in bList and decoded together
            // as one GBK run.
            StringBuilder builder = new StringBuilder();
            List<byte> bList = new List<byte>();

            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] <= 0x7f)//不是中文,判断主要针对字母和数字和ascii码
                {
                    // The pending high-byte run is flushed before the ASCII byte so the output
                    // keeps the input order.
                    if (bList.Count != 0)
                    {
                        builder.Append(Chr1(bList.ToArray()));
                        bList.Clear();
                    }
                    builder.Append(Chr(array[i]));
                }
                else//中文字符
                {
                    bList.Add(array[i]);
                }
            }
            // Flushes a run that reaches the end of the array; when bList is empty this appends an
            // empty string.
            builder.Append(Chr1(bList.ToArray()));
            return builder.ToString();
        }

        /// <summary>
        /// 字节数组转为相对应的16进制字符串
        /// </summary>
        /// <param name="data">输入的数组</param>
        public static String ByteArrayToStringBy16(byte[] data)
        {
            // Lowercase, unpadded hex values separated by single spaces with no trailing space, so
            // {0x01, 0xAB} gives "1 ab". An empty array throws IndexOutOfRangeException.
            int i = 0;
            StringBuilder builder = new StringBuilder();
            int toBase = 0x10;
            while (i < data.Length - 1)
            {
                builder.Append(Convert.ToString(data[i++], toBase));
                builder.Append(' ');
            }
            builder.Append(Convert.ToString(data[data.Length - 1], toBase));
            return builder.ToString();
        }

        /// <summary>
        /// 通过编码值返回字符串
        /// </summary>
        /// <param name="asciiCode"></param>
        /// <returns></returns>
        private static string Chr(int asciiCode)
        {
            // Accepts any value from 0 to 255, but ASCIIEncoding decodes bytes above 0x7F as '?'.
            // ByteArrayToString only passes values up to 0x7F.
            if (asciiCode >= 0 && asciiCode <= 255)
            {
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                byte[] byteArray = new byte[] { (byte)asciiCode };
                string strCharacter = asciiEncoding.GetString(byteArray);
                return (strCharacter);
            }
            else
            {
                throw new System.ArgumentNullException("ASCII Code is not valid.");
            }
        }

        /// <summary>
        /// 通过编码值返回汉字符串
        /// </summary>
        /// <param name="asciiCodeArray"></param>
        /// <returns></returns>
        private static string Chr1(byte[] asciiCodeArray)
        {
            // On .NET Core and later, GetEncoding("GBK") works only after
            // CodePagesEncodingProvider is registered; on .NET Framework the code page is built
            // in.
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding("GBK");

            return chs.GetString(asciiCodeArray);
        }

        /// <summary>
        /// 通过控制台执行vbs脚本
        /// </summary>
        /// <param name="path"></param>
        /// <param name="args"></param>
        public static string ExecVBS(string path, string args)
        {
            // Runs path and args through cmd.exe /C, so the shell starts the script with whatever
            // program is associated with its extension. The captured standard output is returned,
            // and any exception's message is returned in its place rather than thrown.
            try
            {
                // 创建启动信息
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                psi.FileName = "cmd.exe";
                psi.Arguments = string.Format("/C {0} {1}", path, args);
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                // 启动 Cmd 进程
                System.Diagnostics.Process process = new System.Diagnostics.Process() { StartInfo = psi };
                process.Start();
                // 读取输出流
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 通过批处理文件来执行数据库备份,还原
        /// </summary>
        /// <param name="batchName">批处理文件的路径执行文件名称</param>
        /// <param name="args">与批处理文件相关的一些参数</param>
        /// <param name="outPutToLog">是否记录执行日志</param>
        /// <returns></returns>
        public static string ExecBatch(string batchName, string args, bool outPutToLog = false)
        {
            // Starts batchName directly with args, with no visible window, and captures its
            // standard output. If Start returns false the result is an empty string.
            string strOutput = string.Empty;
            ProcessStartInfo info = new ProcessStartInfo(batchName, args);

            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.Verb = "runas";
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.RedirectStandardOutput = true;
            Process p = new Process();
            p.StartInfo = info;
            if (p.Start())
            {
                // Same read-then-wait order as ExecVBS. The full output is optionally written to
                // the info log afterwards.
                strOutput = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (outPutToLog)
                    Log.Log.LogInfo(strOutput);
            }
            // Close releases the resources held by the Process object.
            p.Close();
            return strOutput;
        }

        /// <summary>
        /// 杀死进程
        /// </summary>
        /// <param name="processName"></param>
        public static void StopProcess(string processName)
        {
            // GetProcessesByName takes the name without the .exe extension and can return several
            // processes. Each one is killed in turn, and a Kill that throws leaves the later
            // matches running.
            foreach (Process p in Process.GetProcessesByName(processName))
            {
                p.Kill();
            }
        }

        /// <summary>
        /// 执行Dos命令
        /// </summary>
        /// <param name="cmdStr">dos命令字符串</param>
        /// <param name="outPutToLog">是否记录执行日志</param>
        /// <returns></returns>
        public static string ExecCmd(string cmdStr, bool outPutToLog)
        {
            // cmdStr is appended after /C verbatim, so its quoting and any shell metacharacters
            // are interpreted by cmd.exe.
            string strOutput = string.Empty;
            string cmdArgs = string.Format("/C {0}", cmdStr);//“/C”执行字符串指定的命令然后终止
            ProcessStartInfo info = new ProcessStartInfo("cmd.exe", cmdArgs);

            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.RedirectStandardOutput = true;
            Process p = new Process();
            p.StartInfo = info;

            if (p.Start())
            {
                // Output is read to the end before waiting, for the same pipe-draining reason as
                // in ExecVBS.
                strOutput = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (outPutToLog)
                    Log.Log.LogInfo(strOutput);
            }

            p.Close();
            return strOutput;
        }
        public static string ExecCmd(string cmdStr)
        {
            // Same as ExecCmd(cmdStr, false), without the logging option.
            string strOutput = string.Empty;
            string cmdArgs = string.Format("/C {0}", cmdStr);//“/C”执行字符串指定的命令然后终止
            ProcessStartInfo info = new ProcessStartInfo("cmd.exe", cmdArgs);

            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.RedirectStandardOutput = true;
            Process p = new Process();
            p.StartInfo = info;

            if (p.Start())
            {
                strOutput = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }

            p.Close();
            return strOutput;
        }

        /// <summary>
        /// 获得起止月间，所有相间月份
        /// </summary>
        /// <param name="startYearMonth">起始月</param>
        /// <param name="endYearMonth">截止月</param>
        /// <returns></returns>
        public static List<string> GetAllYearMonth(string startYearMonth, string endYearMonth)
        {
            // Expects yyyyMM strings and returns every month from start to end inclusive, also as
            // yyyyMM. A start year later than the end year returns an empty list. Reversed months
            // within one year give just the start and end values.
            List<string> resultList = new List<string>();
            if (startYearMonth.Substring(0, 4) == endYearMonth.Substring(0, 4)) //年相同
            {
                if (startYearMonth.Substring(4) == endYearMonth.Substring(4)) //月相同
                {
                    resultList.Add(startYearMonth);
                }
                else //月不同
                {
                    // Example: 202403 to 202406 gives diff 3, so the loop adds 202404 and 202405
                    // between the two ends.
                    int diff = int.Parse(endYearMonth.Substring(4)) - int.Parse(startYearMonth.Substring(4));
                    resultList.Add(startYearMonth);
                    for (int i = 1; i < diff; i++)
                    {
                        // Months below 10 are zero-padded to two digits so every entry keeps the
                        // yyyyMM shape.
                        resultList.Add(startYearMonth.Substring(0, 4) + ((int.Parse(startYearMonth.Substring(4)) + i) < 10 ? (int.Parse(startYearMonth.Substring(4)) + i).ToString().PadLeft(2, '0') : ((int.Parse(startYearMonth.Substring(4)) + i).ToString())));
                    }
                    resultList.Add(endYearMonth);
                }
            }
            else if (startYearMonth.Substring(0, 4).CompareTo(endYearMonth.Substring(0, 4)) < 0) //年不同，起始月年小于截止月年
            {
                int year_diff = int.Parse(endYearMonth.Substring(0, 4)) - int.Parse(startYearMonth.Substring(0, 4));
                if (year_diff == 1)
                {
                    // Fills in the rest of the start year: from 202311, endmonth_diff is 1, so
                    // 202312 follows 202311.
                    int endmonth_diff = 12 - int.Parse(startYearMonth.Substring(4));
                    resultList.Add(startYearMonth);
                    for (int j = 1; j <= endmonth_diff; j++)
                    {
                        resultList.Add(startYearMonth.Substring(0, 4) + ((int.Parse(startYearMonth.Substring(4)) + j) < 10 ? (int.Parse(startYearMonth.Substring(4)) + j).ToString().PadLeft(2, '0') : ((int.Parse(startYearMonth.Substring(4)) + j).ToString())));
                    }

                    // Then lists January up to the end month of the end year. For 202403, 202401
                    // is added, and last_month 2 adds 202402 and 202403.
                    int last_month = int.Parse(endYearMonth.Substring(4)) - 1;
                    string first_yearmonth = endYearMonth.Substring(0, 4)+"01";
                    resultList.Add(first_yearmonth);
                    for (int i = 1; i <= last_month; i++)
                    {
                        resultList.Add(first_yearmonth.Substring(0,4) + ((int.Parse(first_yearmonth.Substring(4)) + i) < 10 ? (int.Parse(first_yearmonth.Substring(4)) + i).ToString().PadLeft(2,'0') : (int.Parse(first_yearmonth.Substring(4)) + i).ToString()));
                    }
                }
                else if (year_diff > 1)
                {
                    int endmonth_diff = 12 - int.Parse(startYearMonth.Substring(4));
                    resultList.Add(startYearMonth);
                    for (int j = 1; j <= endmonth_diff; j++)
                    {
                        resultList.Add(startYearMonth.Substring(0, 4) + ((int.Parse(startYearMonth.Substring(4)) + j) < 10 ? (int.Parse(startYearMonth.Substring(4)) + j).ToString().PadLeft(2, '0') : ((int.Parse(startYearMonth.Substring(4)) + j).ToString())));
                    }
                    int between_year = 0;
                    string first_yearmonth = "";
                    // Each full year strictly between start and end contributes all twelve months,
                    // 01 through 12.
                    for (int k = 1; k < year_diff; k++)
                    {
                        between_year = int.Parse(startYearMonth.Substring(0, 4)) + k;
                        first_yearmonth = between_year.ToString()+"01";
                        resultList.Add(first_yearmonth);
                        for (int m = 1; m < 12; m++)
                        {
                            resultList.Add(first_yearmonth.Substring(0,4) + ((int.Parse(first_yearmonth.Substring(4)) + m) < 10 ? (int.Parse(first_yearmonth.Substring(4)) + m).ToString().PadLeft(2, '0') : (int.Parse(first_yearmonth.Substring(4)) + m).ToString()));
                        }
                    }
                    int last_month = int.Parse(endYearMonth.Substring(4)) - 1;
                    string first2_yearmonth = endYearMonth.Substring(0, 4)+"01";
                    resultList.Add(first2_yearmonth);
                    for (int i = 1; i <= last_month; i++)
                    {
                        resultList.Add(first2_yearmonth.Substring(0,4) + ((int.Parse(first2_yearmonth.Substring(4)) + i) < 10 ? (int.Parse(first2_yearmonth.Substring(4)) + i).ToString().PadLeft(2,'0') : (int.Parse(first2_yearmonth.Substring(4)) + i).ToString()));
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// 16进制打印语句 DEBUG.XX()
        /// </summary>
        /// <param name="data_str"></param>
        public static void Print(string data_str)
        {
            // Forwards the text to PrintLog.LogDebug unchanged.
            PrintLog.LogDebug(data_str);
        }
        /// <summary>
        /// 16进制打印
        /// </summary>
        /// <param name="data"></param>
        public static void Print(byte[] data)
        {
            // Formats the bytes with the same spacing as ByteArrayToStringBy16 and writes them to
            // the debug log; an empty array throws.
            int i = 0;
            StringBuilder builder = new StringBuilder();
            int toBase = 16;
            while (i < data.Length - 1)
            {
                builder.Append(Convert.ToString(data[i++], toBase));
                builder.Append(' ');
            }
            builder.Append(Convert.ToString(data[data.Length - 1], toBase));
            PrintLog.LogDebug(builder.ToString());
        }

        /// <summary>
        /// 通过打印内部日志表查看数据内容
        /// </summary>
        /// <param name="data"></param>
        public static void Print(byte[] data,Action<string> logAction)
        {
            // Formats like Print(byte[]) but hands the text to the caller's logAction, which must
            // not be null.
            int i = 0;
            StringBuilder builder = new StringBuilder();
            int toBase = 16;
            while (i < data.Length - 1)
            {
                builder.Append(Convert.ToString(data[i++], toBase));
                builder.Append(' ');
            }
            builder.Append(Convert.ToString(data[data.Length - 1], toBase));
            logAction(builder.ToString());
        }
        /// <summary>
        /// 将uint类型的转换为ip，得到ip字符串
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static string GetIpString(uint ip)
        {
            return new IPAddress(BitConverter.GetBytes(ip)).ToString();
        }

        /// <summary>
        /// 从字符串中获取大括号中的内容，获取不到则返回null.
        /// </summary>
        /// <param name="input">输入的字符串</param>
        /// <param name="singleBracket">大括号的指定方向{用来确认内容的开始，}用来确认内容的结束</param>
        /// <param name="index">指定大括号在当前字符串中的下标</param>
        /// <returns></returns>
        public static object[] GetStrInBracketsAndTheOtherIndex(string input, char singleBracket, int index)
        {
            // Returns {the content between the matched braces, the index of the partner brace},
            // counting nesting so that inner pairs are skipped. Null is returned when the string
            // lacks either brace or the character at index is not singleBracket.
            string result = string.Empty;

            //不合法的输入
            if (!input.Contains('{') || !input.Contains('}'))
                return null;
            // An index outside the string throws IndexOutOfRangeException before any search.
            if (input[index] != singleBracket)
                return null;

            int leftBracket = -1;
            int rightBracket = -1;
            int otherIndex = -1;

            //如果是左括号，则开始找右括号和内容
            if (singleBracket == '{')
            {
                int count = 0;          //计算括号的个数，以匹配'}'

                leftBracket = index;
                // The scan starts on the opening brace itself, so count becomes 1 at once and
                // returns to 0 only at its partner. In a{b{c}d}e with index 1, the content is
                // b{c}d and the other index is 7.
                for (int i = leftBracket; i < input.Length; i++)
                {
                    if (input[i] == '{')
                        count++;
                    if (input[i] == '}')
                        count--;

                    if (count == 0)
                    {
                        rightBracket = i;
                        break;
                    }
                }
                // If no partner is found, rightBracket stays -1, Substring receives a negative
                // length, and it throws ArgumentOutOfRangeException.
                result = input.Substring(leftBracket + 1, rightBracket - leftBracket - 1);
                otherIndex = rightBracket;
            }
            else if (singleBracket == '}')   //如果是右括号，则开始找左括号和内容
            {
                int count = 0;          //计算括号的个数，以匹配'{'

                rightBracket = index;
                // Mirror scan leftwards, where a closing brace adds one and an opening brace
                // subtracts one. From index 7 in a{b{c}d}e the partner is 1 and the content is
                // again b{c}d.
                for (int i = rightBracket; i >= 0; i--)
                {
                    if (input[i] == '{')
                        count--;
                    if (input[i] == '}')
                        count++;

                    if (count == 0)
                    {
                        leftBracket = i;
                        break;
                    }
                }
                result = input.Substring(leftBracket + 1, rightBracket - leftBracket - 1);
                otherIndex = leftBracket;
            }

            return new object[] { result, otherIndex };
        }
        /// <summary>
        /// 将DataRow转换成Model.   转换成能打印的类  --方法
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="row">源表数据</param>
        /// <returns>实体类</returns>
        public static T DataRowToModel<T>(DataRow row) where T : new()
        {
            // Copies each column into the public property of the same name, matched
            // case-sensitively. Columns without such a property, and DBNull values, are skipped,
            // so those properties keep T's defaults. A value whose type cannot be assigned to the
            // property makes SetValue throw ArgumentException.
            T model = new T();
            if (row != null)
            {
                Type type = model.GetType();
                for (int i = 0; i < row.Table.Columns.Count; i++)
                {

                    PropertyInfo pro = type.GetProperty(row.Table.Columns[i].ColumnName);
                    if (pro != null && row[i] != DBNull.Value)
                    {
                        pro.SetValue(model, row[i], null);
                    }
                }
            }
            return model;
        }
        /// <summary>
        /// _SqlDataReader转换成T.   转换成能打印的类  --方法
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="row">源表数据</param>
        /// <returns>实体类</returns>
        public static T DataRowToModel<T>(SqlDataReader row) where T : new()
        {
            // Reads only the reader's current record, so Read must already have returned true.
            // Every value is converted with ToString, so each matched property must accept a
            // string.
            T model = new T();
            if (row != null)
            {
                Type type = model.GetType();
                for (int i = 0; i < row.FieldCount; i++)
                {

                    PropertyInfo pro = type.GetProperty(row.GetName(i));
                    if (pro != null && row[i] != DBNull.Value)
                    {
                        pro.SetValue(model, row[i].ToString(), null);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// 将IEnumerable转换成DataTable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection">IEnumerable类型数组</param>
        /// <returns></returns>
        public static DataTable ListToDataTable<T>(IEnumerable<T> collection)
        {
            // Columns follow T's public properties in reflection order, each with the property's
            // type. A Nullable<> property type is rejected by DataColumn with
            // NotSupportedException.
            var props = typeof(T).GetProperties();
            var dt = new DataTable();
            dt.Columns.AddRange(props.Select(p => new DataColumn(p.Name, p.PropertyType)).ToArray());
            if (collection.Any())
            {
                // Count() and ElementAt(i) re-enumerate a collection that is not a list on every
                // call, so a lazy sequence is walked many times and must yield the same items each
                // time.
                for (int i = 0; i < collection.Count(); i++)
                {
                    ArrayList tempList = new ArrayList();
                    foreach (PropertyInfo pi in props)
                    {
                        object obj = pi.GetValue(collection.ElementAt(i), null);
                        tempList.Add(obj);
                    }
                    object[] array = tempList.ToArray();
                    // LoadDataRow with true adds the row and accepts changes, so the rows end up
                    // Unchanged rather than Added.
                    dt.LoadDataRow(array, true);
                }
            }
            return dt;
        }
        /// <summary>
        /// DataTable转成泛型集合List
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt">DataTable</param>
        /// <returns></returns>
        public static IList<T> DataTableToList<T>(DataTable dt) where T : new()
        {
            // Reverse of ListToDataTable: each row fills a new T through writable properties whose
            // names match columns. A DBNull leaves the property's default, and a type mismatch
            // makes SetValue throw.
            List<T> list = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (PropertyInfo pi in item.GetType().GetProperties())
                {
                    string name = pi.Name;
                    if (dt.Columns.Contains(name) && pi.CanWrite)
                    {
                        object value = row[name];
                        if (value != DBNull.Value)
                        {
                            pi.SetValue(item, value, null);
                        }
                    }
                }
                list.Add(item);
            }
            return list;
        }
        public static IList<object> DataTableToList2<T>(DataTable dt) where T : new()
        {
            // Same mapping as DataTableToList, but returned as a list of object for callers that
            // need a non-generic element type.
            List<object> list = new List<object>();
            string name = "";
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (PropertyInfo pi in item.GetType().GetProperties())
                {
                    name = pi.Name;
                    if (dt.Columns.Contains(name) && pi.CanWrite)
                    {
                        object value = row[name];
                        if (value != DBNull.Value)
                        {
                            pi.SetValue(item, value, null);
                        }
                    }
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 获取DataTable分页后的数据{PageIndex第几页 PageSize每页的行数}
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public static DataTable GetPagedTable(DataTable dt, int PageIndex, int PageSize)
        {
            // PageIndex is one-based, and 0 returns the original table itself, not a copy.
            if (PageIndex == 0)
                return dt;
            //克隆结构
            DataTable newdt = dt.Clone();
            // Example: PageIndex 3 and PageSize 10 on 25 rows give rowbegin 20 and rowend 30.
            // rowend is trimmed to 25, so rows 20 to 24 are copied.
            int rowbegin = (PageIndex - 1) * PageSize;
            int rowend = PageIndex * PageSize;

            // A page starting past the last row returns an empty table with dt's columns.
            if (rowbegin >= dt.Rows.Count)
                return newdt;

            if (rowend > dt.Rows.Count)
                rowend = dt.Rows.Count;
            for (int i = rowbegin; i <= rowend - 1; i++)
            {
                DataRow newdr = newdt.NewRow();
                DataRow dr = dt.Rows[i];
                foreach (DataColumn column in dt.Columns)
                {
                    // Values are copied column by column into new rows, so the page does not share
                    // rows with dt and its rows are in Added state.
                    newdr[column.ColumnName] = dr[column.ColumnName];
                }
                newdt.Rows.Add(newdr);
            }
            return newdt;
        }
        /// <summary>
        /// 全角数字转汉字
        /// </summary>
        /// <param name="numberStr"></param>
        /// <returns></returns>
        public static string NumberToChinese(string numberStr)
        {
            // Replaces each ASCII digit with the Chinese numeral at the same position and leaves
            // other characters as they are, so "A10" becomes A一零.
            string oldNumber = "0123456789";
            string newNumber = "零一二三四五六七八九";
            char[] newNumbers = numberStr.ToCharArray();
            for (int i = 0; i < newNumbers.Length; i++)
            {
                int index = oldNumber.IndexOf(newNumbers[i]);
                if (index != -1)
                {
                    newNumbers[i] = newNumber.ToCharArray()[index];
                }
            }
            return new string(newNumbers);
        }
        /// <summary>
        /// 全角数字转汉字
        /// </summary>
        /// <param name="numberChar"></param>
        /// <returns></returns>
        public static string NumberToChinese(char numberChar)
        {
            // Single-character form of the same mapping; a non-digit comes back unchanged as a
            // one-character string.
            string oldNumber = "0123456789";
            string newNumber = "零一二三四五六七八九";
            char newNumbers = numberChar;

            int index = oldNumber.IndexOf(newNumbers);
            if (index != -1)
            {
                newNumbers = newNumber.ToCharArray()[index];
            }

            return newNumbers.ToString();
        }
        /// <summary>
        /// 判断ip格式是否正确
        /// </summary>
        /// <param name="ipStr"></param>
        /// <returns></returns>
        public static bool IsIPFormat(string ipStr)
        {
            string[] ips = ipStr.Split('.');
            if (ips == null || ips.Length != 4)
            {
                return false;
            }
            return Array.TrueForAll(ips, x => byte.TryParse(x, out byte part));
        }

        public static T GetEnum<T>(string value)
        {
            // Enum.Parse is case-sensitive here and accepts names or numeric strings. An unknown
            // name throws ArgumentException, and a numeric string outside the defined values still
            // parses.
            return (T)Enum.Parse(typeof(T), value);
        }
        /// <summary>
        /// 将指定的字节数组转换为指定的十六进制字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static String ByteArrayToHexString(byte[] data)
        {
            // Each byte becomes two uppercase hex digits with no separator, so {0x0A, 0xFF} gives
            // 0AFF; an empty array gives an empty string.
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
            {
                //Convert the byte to a string and add to the stringbuilder
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
            }
            return sb.ToString().ToUpper();
        }
        /// <summary>
        /// 解析服务器发来的json字符串
        /// </summary>
        /// <param name="jsonStr"></param>
        /// <param name="tmpDic"></param>
        public static void JsonHandle(string jsonStr, ref Lazy<Dictionary<string, string>> tmpDic)
        {
            // Parses a flat object by splitting on commas, then at the first colon, and removes
            // every double quote from both key and value. The outer braces are not removed, so
            // {"a":"1","b":"2"} stores key {a with value 1 and key b with value 2}.
            string[] strArr = jsonStr.Split(',');
            for (int i = 0; i < strArr.Length; i++)
            {
                string tmp = strArr[i].Split(':')[0].Replace("\"", "");
                // The value is everything after the first colon, so colons inside a value survive.
                // A part with no colon makes Substring throw ArgumentOutOfRangeException.
                string tmp1 = strArr[i].Substring((strArr[i].Split(':')[0] + ":").Length).Replace("\"", "");
                // Reading Value creates the Lazy dictionary on first use. An existing key is
                // overwritten, so the last duplicate wins.
                if (!tmpDic.Value.ContainsKey(tmp))
                {
                    tmpDic.Value.Add(tmp, tmp1);
                }
                else
                    tmpDic.Value[tmp] = tmp1;
            }
        }
        /// <summary>
        /// 整数转IP地址
        /// </summary>
        /// <param name="ipInt">整数IP</param>
        /// <returns></returns>
        public static string IntToIp(int ipInt)
        {
            // Writes the most significant byte first, so 0x7F000001 gives 127.0.0.1. Masking with
            // 0xFF after the arithmetic shift keeps negative inputs correct, so -1 gives
            // 255.255.255.255.
            StringBuilder sb = new StringBuilder();
            sb.Append((ipInt >> 24) & 0xFF).Append(".");
            sb.Append((ipInt >> 16) & 0xFF).Append(".");
            sb.Append((ipInt >> 8) & 0xFF).Append(".");
            sb.Append(ipInt & 0xFF);
            return sb.ToString();
        }
        /// <summary>
        /// IP地址转为整数
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static int IpToInt(string ip)
        {
            char[] ca = new char[] { '.' };
            string[] tmpstr = ip.Split(ca);
            return (int.Parse(tmpstr[0]) << 24) | (int.Parse(tmpstr[1]) << 16) | (int.Parse(tmpstr[2]) << 8) | int.Parse(tmpstr[3]);
        }
        /// <summary>
        /// POST请求
        /// </summary>
        /// <returns></returns>
        public static string PostRequest(string inputStr, string url)
        {
            string tmp = string.Empty;
            // Sends inputStr as a UTF-8 JSON body and returns the response body. The 800 ms
            // Timeout applies to GetRequestStream and GetResponse, and a timeout, a network error
            // or a non-success HTTP status reaches the caller as a WebException.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = 800;
            request.ContentType = "application/json";

            byte[] bs = Encoding.UTF8.GetBytes(inputStr);
            // ContentLength is the byte count after UTF-8 encoding rather than the character
            // count, so non-ASCII text is sized correctly.
            request.ContentLength = bs.Length;
            using (Stream reqStream = request.GetRequestStream())
            {
                reqStream.Write(bs, 0, bs.Length);
                reqStream.Close();
            }
            using (StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream() , Encoding.UTF8))
            {
                tmp = sr.ReadToEnd();
            }
            return tmp;
        }

        public static byte SwitchToByte(char a)
        {
            // Keeps only the low 8 bits of the UTF-16 code unit in the default unchecked context,
            // so 'A' gives 65 and a character above U+00FF is truncated.
            return (byte)a;
        }

        public static uint IntSwitchToUint(int a)
        {
            // Reinterprets the bits unchanged, so -1 gives 4294967295.
            return (uint)a;
        }

        public static ushort ShortSwitchToUshort(short a)
        {
            // Reinterprets the bits unchanged, so -1 gives 65535.
            return (ushort)a;
        }

        public static ushort BuildUInt16(byte b1, byte b2)
        {
            // b1 is the low byte and b2 the high, so (0x34, 0x12) gives 0x1234. The byte-to-ushort
            // array converters choose their endianness by the order in which they pass these two
            // arguments.
            return (ushort)(((ushort)(b2 << 8)) | b1);
        }

        public static byte[] UshortToBytes(ushort input)
        {
            byte[] desValue = new byte[2];
            for (int i = 0; i < 2; i++)
                desValue[i] = (byte)((((uint)input) & (0xFF << (i * 8))) >> (i * 8));
            return desValue;
        }

        public static byte[] UintToBytes(uint input)
        {
            byte[] desValue = new byte[4];
            // Little-endian, so 0x12345678 gives {0x78, 0x56, 0x34, 0x12}. The uint input and the
            // int mask are both promoted to long, so the sign of 0xFF << 24 does not reach the
            // result.
            for (int i = 0; i < 4; i++)
                desValue[i] = (byte)((input & (0xFF << (i * 8))) >> (i * 8));
            return desValue;
        }

        public static byte[] UlongToBytes(ulong input)
        {
            byte[] desValue = new byte[8];
            // The mask is cast to ulong before shifting so that shifts of 32 to 56 bits reach the
            // upper bytes; an int shift count would wrap modulo 32.
            for (int i = 0; i < 8; i++)
                desValue[i] = (byte)((input & ((ulong)0xFF << (i * 8))) >> (i * 8));
            return desValue;
        }

        /// <summary>
        /// 执行Dos命令
        /// </summary>
        /// <param name="cmdStr">dos命令字符串</param>
        /// <returns></returns>
        public static string ExecCmd3(string cmdStr)
        {
            // Runs the command with a 10-second limit. Output is read asynchronously so the pipe
            // keeps draining while WaitForExit waits. On timeout cmd.exe itself is killed and the
            // string "false" is returned instead of output.
            string strOutput = string.Empty;
            string cmdArgs = string.Format("/C {0}", cmdStr);//“/C”执行字符串指定的命令然后终止
            ProcessStartInfo info = new ProcessStartInfo("cmd.exe", cmdArgs);

            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.RedirectStandardOutput = true;
            Process p = new Process();
            p.StartInfo = info;

            if (p.Start())
            {
                var output = p.StandardOutput.ReadToEndAsync();
                //timeout参数，等待指定时间后判断是否结束进程
                if (!p.WaitForExit(10000))
                {
                    p.Kill();
                    p.Close();
                    return "false";
                }
                // Result waits for the asynchronous read to finish after the process has exited.
                strOutput = output.Result;
            }

            p.Close();
            return strOutput;
        }

        /// <summary>
        /// 执行Dos命令
        /// </summary>
        /// <param name="cmdStr">dos命令字符串</param>
        /// <returns></returns>
        public static string ExecCmd2(string cmdStr)
        {
            // Same body as ExecCmd3, with the same 10-second limit and the same "false" result on
            // timeout.
            string strOutput = string.Empty;
            string cmdArgs = string.Format("/C {0}", cmdStr);//“/C”执行字符串指定的命令然后终止
            ProcessStartInfo info = new ProcessStartInfo("cmd.exe", cmdArgs);

            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.RedirectStandardOutput = true;
            Process p = new Process();
            p.StartInfo = info;

            if (p.Start())
            {
                var output = p.StandardOutput.ReadToEndAsync();
                //timeout参数，等待指定时间后判断是否结束进程
                if (!p.WaitForExit(10000))
                {
                    p.Kill();
                    p.Close();
                    return "false";
                }
                strOutput = output.Result;
            }

            p.Close();
            return strOutput;
        }

        /// <summary>
        /// Ping
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool Ping(string ip)
        {
            // Returns true only when an ICMP reply arrives with Success within 100 ms. Empty input
            // and any other status return false, and so does an exception such as an unresolvable
            // host name, after it is logged.
            bool ret = false;
            try
            {
                if (string.IsNullOrEmpty(ip))
                {
                    return false;
                }

                using (Ping ping = new Ping())
                {
                    int TimeOut = 100;
                    PingReply reply = ping.Send(ip, TimeOut);

                    if (reply.Status == IPStatus.Success)
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                    ping.Dispose();
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                ret = false;
                Log.Log.LogException(ex);
            }
            return ret;
        }
        /// <summary>
        /// 时间字符串转时间格式
        /// </summary>
        /// <param name="dateTimeStr"></param>
        /// <returns></returns>
        public static DateTime StringToDateTime(string dateTimeStr)
        {
            // Requires exactly the yyyy-MM-dd HH:mm:ss.fff layout, for example 2024-05-01
            // 13:45:30.123; anything else throws FormatException. Because the provider is null,
            // the current culture is used.
            return DateTime.ParseExact(dateTimeStr, "yyyy-MM-dd HH:mm:ss.fff", null);
        }
        /// <summary>
        /// 时间转字符串   yyyy-MM-dd HH:mm:ss.fff
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string DateTimeToString_yyyy_MM_dd_HH_mm_ss_fff(DateTime dateTime)
        {
            // HH is 24-hour and fff keeps milliseconds, so the output is what StringToDateTime
            // parses.
            return dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        /// <summary>
        /// 时间转字符串   yyyyMMddHHmmss
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string DateTimeToString_yyyyMMddHHmmss(DateTime dateTime)
        {
            // Compact form with no separators, for example 20240501134530.
            return dateTime.ToString("yyyyMMddHHmmss");
        }


        /// <summary>
        /// 时间转字符串
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string DateTimeToString_yyyy_MM_dd_HH_mm_ss2(DateTime dateTime)
        {
            // The space between date and time becomes a slash, for example 2024-05-01/13:45:30.
            return dateTime.ToString("yyyy-MM-dd HH:mm:ss").Replace(' ', '/');
        }

        /// <summary>
        /// 时间转字符串
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string DateTimeToString_yyyy_MM_dd_HH_mm_ss(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd HH:mm:ss");
        }
       
        /// <summary>
        /// 连接两个字符串数组
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string[] UnitArray(string[] a, string[] b)
        {
            // Copies a and then b into a new array of their combined length. Null elements are
            // copied as they are, and a null array argument throws NullReferenceException.
            string[] c = new string[a.Length + b.Length];
            for (int i = 0; i < a.Length; i++)
            {
                c[i] = a[i];
            }
            for (int j = a.Length; j < c.Length; j++)
            {
                c[j] = b[j - a.Length];
            }
            return c;
        }
        /// <summary>
        /// 释放内存空间
        /// </summary>
        /// <param name="dt"></param>
        public static void Free(ref DataTable dt)
        {
            // Clears all rows and then disposes the table; a null table is ignored.
            if (dt != null)
            {
                dt.Clear();
                dt.Dispose();
            }
        }
        
        /// <summary>
        /// 将DataTable写入文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="dt"></param>
        public static void SaveTable(string filePath, Object dt)
        {
            try
            {
                if (dt == null)
                    return;
                // Takes the directory as the path with the backslash and the last segment removed,
                // so C:\data\t.bin gives C:\data. The directory is created if it is missing.
                string tmpDir = filePath.Replace("\\" + filePath.Split('\\').Last(), "");
                if (!Directory.Exists(tmpDir))
                {
                    Directory.CreateDirectory(tmpDir);
                }
                using (FileStream fs = File.OpenWrite(filePath))
                {
                    // BinaryFormatter writes the .NET type information along with the data, which
                    // lets LoadTable restore the DataTable by a direct cast. Any exception is
                    // logged and not rethrown.
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, dt);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                Log.Log.LogException(ex);
            }
        }

        /// <summary>
        /// 读取Table文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static DataTable LoadTable(string filePath)
        {
            // Returns null when the file is missing, or, after logging, when deserialization or
            // the cast to DataTable fails.
            DataTable dt = null;
            try
            {
                if (!File.Exists(filePath))
                    return dt;
                using (FileStream fs = File.OpenRead(filePath))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    dt = (DataTable)bf.Deserialize(fs);
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                Log.Log.LogException(ex);
            }
            return dt;
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>

        public static string ReadFile(string filePath)
        {
            // A missing file returns an empty string. The file is opened with ReadWrite access
            // even though it is only read, so a read-only file throws. StreamReader honours a byte
            // order mark and otherwise decodes UTF-8.
            if (!File.Exists(filePath))
                return string.Empty;
            string result = string.Empty;
            using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                fs.Seek(0, SeekOrigin.Begin);
                using (StreamReader sr = new StreamReader(fs))
                {
                    result=sr.ReadToEnd();
                    return result;
                }
            }
        }

        /// <summary>
        /// 读取二进制文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static byte[] ReadBinFormFile(string filePath)
        {
            // Copies the file one byte at a time through a BinaryReader into a MemoryStream, for
            // fs.Length iterations. A missing file throws FileNotFoundException.
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            MemoryStream ms = new MemoryStream();
            for (int i = 0; i < fs.Length; i++)
            {
                byte[] by = new byte[] { br.ReadByte() };
                ms.Write(by, 0, 1);
            }
            byte[] bytes = ms.ToArray();
            br.Close();
            fs.Close();
            return bytes;
        }

        /// <summary>
        /// 返回存储过程执行后返回的结果集合
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static DataSet ConvertDataReaderToDataSet(IDataReader reader)
        {
            // Reads every result set of the reader, in order, into one DataTable each. The
            // do-while processes the current result before calling NextResult, so the reader must
            // be on its first result set with no rows read yet.
            DataSet dataSet = new DataSet();
            do
            {
                // A null schema table means the result has no columns, as for an UPDATE. Such a
                // result is stored as a one-column, one-row table holding RecordsAffected.
                DataTable table = reader.GetSchemaTable();
                DataTable dataTable = new DataTable();
                if (table != null)
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        DataRow row = table.Rows[i];
                        // Each schema row describes one column, and its ColumnName and DataType
                        // define the new column. Duplicate column names in a result make
                        // Columns.Add throw DuplicateNameException.
                        DataColumn column = new DataColumn((string)row["ColumnName"], (Type)row["DataType"]);
                        dataTable.Columns.Add(column);
                    }

                    dataSet.Tables.Add(dataTable);
                    while (reader.Read())
                    {
                        DataRow dataRow = dataTable.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // Values are copied by ordinal, so column i of the reader fills column
                            // i of the table built from the schema.
                            dataRow[i] = reader.GetValue(i);
                        }
                        dataTable.Rows.Add(dataRow);
                    }

                }
                else
                {
                    DataColumn column = new DataColumn("RowsAffected");
                    dataTable.Columns.Add(column);
                    dataSet.Tables.Add(dataTable);
                    DataRow row = dataTable.NewRow();
                    // RecordsAffected is -1 for SELECT statements.
                    row[0] = reader.RecordsAffected;
                    dataTable.Rows.Add(row);
                }
            }
            while (reader.NextResult());
            return dataSet;
        }

        /// <summary>
        /// 返回当前进程所占用的内存
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentProcessMemory()
        {
            // Private bytes divided twice by 1024 with integer division, so 157286400 bytes gives
            // 150MB and any fraction is dropped.
            long temp = System.Diagnostics.Process.GetCurrentProcess().PrivateMemorySize64;
            for (int i = 0; i < 2; i++)
            {
                temp /= 1024;
            }
            return temp.ToString()+"MB";
        }

        /// <summary>
        /// 查询系统是否存在指定的服务
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <returns></returns>
        public static bool IsExistWindowsService(string serviceName)
        {
            bool b = false;
            // GetServices is called outside the try, so a failure while enumerating services
            // reaches the caller. The name comparison that follows is case-insensitive through
            // ToUpper.
            ServiceController[] scs = ServiceController.GetServices();
            int maxScsIndex = scs.Length;
            try
            {
                for (int iscs = 0; iscs <= maxScsIndex - 1; iscs++)
                {
                    if (scs[iscs].ServiceName.ToUpper() == serviceName.ToUpper())
                    {
                        b = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                Log.Log.LogException(ex);
                b = false;
            }
            return b;
        }
        /// <summary>
        /// 判断系统是否开启了指定的服务
        /// </summary>
        /// <param name="serviceName">服务名称</param>
        /// <returns></returns>
        public static bool IsOpenWindowsService(string serviceName)
        {
            try
            {
                // For a service that does not exist, reading Status throws
                // InvalidOperationException, which is logged and reported as false. Any state
                // other than Running, including StartPending, also gives false.
                ServiceController sc = new ServiceController(serviceName);
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.ToString();
                Log.Log.LogException(ex);
                return false;
            }
        }
        /// <summary>
        /// 查看是否开启了程序
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public static string GetProcessPath(string processName)
        {
            try
            {
                // With several matches the loop keeps overwriting path, so the executable path of
                // the last process is returned; no match returns an empty string. If MainModule
                // cannot be read, for example without access rights, the error is logged and an
                // empty string is returned.
                Process[] mProcesses = Process.GetProcessesByName(processName);
                string path = "";
                if (mProcesses.Length != 0)
                {
                    foreach (Process p in mProcesses)
                    {
                        path = p.MainModule.FileName;
                    }
                    return path;
                }
                else
                {
                    return path;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                Log.Log.LogException(ex);
                return "";
            }
        }
        /// <summary>
        /// 设置NumericUpDown控件的值
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="realValue"></param>
        public static void SetNumericUpDownControlValue(Control ctrl, int realValue)
        {
            // Controls that are not NumericUpDown are ignored. The value is clamped to the range
            // because setting Value outside Minimum to Maximum throws ArgumentOutOfRangeException:
            // with a range of 0 to 100, 150 becomes 100 and -5 becomes 0.
            if (ctrl is NumericUpDown)
            {
                NumericUpDown numCtrl = (NumericUpDown)ctrl;
                int min =(int)numCtrl.Minimum;
                int max =(int)numCtrl.Maximum;
                if (realValue< min)
                {
                    numCtrl.Value = min;
                }
                else if (realValue > max)
                {
                    numCtrl.Value = max;
                }
                else
                {
                    numCtrl.Value = realValue;
                }
                numCtrl.Text = numCtrl.Value.ToString();
            }
        }
    }
}
