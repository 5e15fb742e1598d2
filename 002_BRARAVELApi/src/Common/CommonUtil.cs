/*
 * Static helpers used across the API: GUID-based id generation, lenient conversion of loosely
 * typed values (including DBNull from data readers) to string, int, float, double and bool,
 * packing and unpacking of fixed-width integers as byte arrays, emptiness checks, regex-based
 * numeric format checks and SHA-1 hex hashing. The conversion overloads share one shape. The
 * one-argument form forwards to the two-argument form with a default. That form returns the
 * default for null or DBNull and otherwise parses value.ToString(). The class has no fields, so
 * calls can be made in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace BRARAVEL.Api.Common
{
    public class CommonUtil
    {
        /// <summary>
        /// 生成一个long唯一ID
        /// </summary>
        /// <returns></returns>
        public static long LongId()
        {
            // Only the first 8 of the GUID's 16 bytes are read as a long.
            var bytes = Guid.NewGuid().ToByteArray();
            // Masking with long.MaxValue clears the sign bit, so the result is always between 0
            // and long.MaxValue and carries 63 bits of the GUID.
            return BitConverter.ToInt64(bytes, 0) & long.MaxValue;
        }

        /// <summary>
        /// 生成一个string唯一ID
        /// </summary>
        /// <returns></returns>
        public static string StringId()
        {
            // The "N" format gives 32 hex digits with no hyphens or braces.
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// 获取String值
        /// </summary>
        public static string GetStringValue(object value)
        {
            return GetStringValue(value, string.Empty);
        }

        public static string GetStringValue(object value, string defaultValue)
        {
            switch (value)
            {
                // DBNull.Value is tested before the null case and treated like null, so a database
                // null yields defaultValue instead of going through ToString().
                case var _ when Convert.IsDBNull(value):
                case null:
                    return defaultValue;
                default:
                    return value.ToString();
            }
        }

        /// <summary>
        /// 获取Boolean值
        /// </summary>
        public static bool GetBoolValue(string value)
        {
            // bool.TryParse accepts only "true" or "false" in any letter case, with surrounding
            // whitespace. Anything else, including null, "1" or "yes", leaves outValue false, so a
            // failed parse and a real false look the same to the caller.
            _ = bool.TryParse(value, out var outValue);
            return outValue;
        }

        /// <summary>
        /// 获取Int值
        /// </summary>
        public static int GetIntValue(object value)
        {
            return GetIntValue(value, default(int));
        }

        public static int GetIntValue(object value, int defaultValue)
        {
            switch (value)
            {
                case var _ when Convert.IsDBNull(value):
                case null:
                    return defaultValue;
            }

            // The text form is parsed, so a boxed long 42 or the string "42" gives 42. "42.5", a
            // boxed 42.5 double, or a number beyond int range fail and return defaultValue.
            // Parsing uses the current culture.
            return int.TryParse(value.ToString(), out var safeValueOut) ? safeValueOut : defaultValue;
        }

        /// <summary>
        /// 动态类型转换　
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static object AutoConvertToValue(byte[] bytes)
        {
            // Null or empty input returns a boxed int 0, whatever the signed type other lengths
            // would give.
            if (bytes == null || bytes.Length == 0)
                return 0;
            // 根据数组长度自动判断 类型
            switch (bytes.Length)
            {
                // The result type follows the array length: 2 bytes give a short, 4 an int and 8 a
                // long, each read in the machine's byte order. For example, {0x01, 0x00} gives
                // short 1 on a little-endian machine. Callers must unbox to the matching type.
                case 2:
                    return BitConverter.ToInt16(bytes, 0);
                case 4:
                    return BitConverter.ToInt32(bytes, 0);
                case 8:
                    return BitConverter.ToInt64(bytes, 0);
            }

            // Other lengths are read as a long, a short array padded with zero high bytes.
            return BitConverter.ToInt64(bytes.Concat(new byte[8]).ToArray(), 0);
        }

        /// <summary>
        /// 动态类型转换　
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static object AutoConvertToUnsignedValue(byte[] bytes)
        {
            // Same length rules as AutoConvertToValue but unsigned (ushort, uint, ulong). Null or
            // empty input still returns a boxed int 0.
            if (bytes == null || bytes.Length == 0)
                return 0;
            // 根据数组长度自动判断 类型
            switch (bytes.Length)
            {
                case 2:
                    return BitConverter.ToUInt16(bytes, 0);
                case 4:
                    return BitConverter.ToUInt32(bytes, 0);
                case 8:
                    return BitConverter.ToUInt64(bytes, 0);
            }

            // Any other length is padded with eight zero bytes and the first eight are read. So
            // {1, 0, 0} becomes ulong 1 on a little-endian machine, and arrays longer than 8 bytes
            // keep only their first eight.
            return BitConverter.ToUInt64(bytes.Concat(new byte[8]).ToArray(), 0);
        }

        #region Modbus

        /// <summary>
        ///  自动截取定长字节数组  供modbus协议使用，因为此协议需要占固定数组  如 short 必须是 2字节，int 必须是 4字节
        /// </summary>
        /// <param name="value"></param>
        /// <param name="fixedLength"></param>
        /// <returns></returns>
        public static byte[] ToFixedBytes(long value, int fixedLength)
        {
            // GetBytes(long) always yields 8 bytes in machine order. On a little-endian machine
            // the low-order bytes come first, so cutting the array keeps the low part of the
            // value.
            var data = BitConverter.GetBytes(value);
            var bytes = new byte[fixedLength];
            var length = Math.Min(data.Length, fixedLength);
            // Example: value 300 with fixedLength 2 gives {0x2C, 0x01} on a little-endian machine.
            // fixedLength 10 copies all 8 bytes and leaves the last two zero. Bytes beyond
            // fixedLength are dropped without any error.
            Array.Copy(data, bytes, length);
            return bytes;
        }

        #endregion modbus

        /// <summary>
        /// 获取Float值
        /// </summary>
        public static float GetFloatValue(object value)
        {
            return GetFloatValue(value, 0.0f);
        }

        public static float GetNotNullFloatValue(float? data)
        {
            // A present value is boxed and sent through the same ToString-and-parse path as
            // GetFloatValue. A null returns 0 directly.
            if (data != null)
                return GetFloatValue(data.Value, 0);
            return 0;
        }

        public static float GetFloatValue(object value, float defaultValue)
        {
            switch (value)
            {
                case var _ when Convert.IsDBNull(value):
                case null:
                    return defaultValue;
                default:
                {
                    // float.TryParse reads the current culture's text form. "1.5" gives 1.5f where
                    // '.' is the decimal separator, and unparsable text returns defaultValue.
                    return float.TryParse(value.ToString(), out var safeValueOut) ? safeValueOut : defaultValue;
                }
            }
        }

        /// <summary>
        /// 判断 两个 string 是否相同
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static bool StringCompare(string value1, string value2)
        {
            bool flag;
            // Two nulls count as equal.
            if (value1 == null && value2 == null)
            {
                flag = true;
            }
            else
            {
                // String.Equals is an ordinal, case-sensitive comparison. A null paired with a
                // non-null string, in either order, gives false.
                flag = value1 != null ? value1.Equals(value2) : false;
            }

            return flag;
        }

        /// <summary>
        /// 判断stirng 是否为空
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsEmptyString(string value)
        {
            switch (value)
            {
                case null:
                // Trim() is only reached after null has been matched, so whitespace-only strings
                // such as "   " also count as empty.
                case var _ when StringCompare(value.Trim(), string.Empty):
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 判断集合是否为空
        /// </summary>
        /// <typeparam name="T">
        /// 任意的集合都可以，必须由 <example>IEnumerable<in T></example>实现
        /// </typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool IsEmptyList<T>(IEnumerable<T> source)
        {
            if (source == null)
                return true;
            // Any() stops at the first element, so a lazy sequence is started but not fully
            // enumerated.
            return !source.Any();
        }

        /// <summary>
        /// 验证数学数据是否有效
        /// </summary>
        /// <param name="target">输入值</param>
        /// <param name="intDigit">小数点前位数</param>
        /// <param name="decDigit">小数点后位数</param>
        /// <returns>true代表相符，false则不相符</returns>
        public static bool IsDecimalNumber(object target, int intDigit, int decDigit)
        {
            var isSuccessful = false;

            // Both digit counts must be positive, so a call with decDigit 0 (whole numbers only)
            // always returns false.
            if (intDigit > 0 && decDigit > 0)
            {
                // A null target becomes an empty string here and fails IsDecimal, so
                // target.ToString() below is never reached with null.
                if (IsDecimal(GetStringValue(target)))
                {
                    // 生成正则判断式
                    var regexStr = new StringBuilder();
                    // For intDigit 3 and decDigit 2 the pattern is ^\-?[0-9]{1,3}(\.[0-9]{1,2})?$.
                    // "123.45" and "-1.5" match. "1234" and "1.234" do not, and ".5" fails because
                    // at least one digit is required before the point.
                    regexStr.Append("^\\-?[0-9]{1,");
                    regexStr.Append(intDigit);
                    regexStr.Append("}(\\.[0-9]{1,");
                    regexStr.Append(decDigit);
                    regexStr.Append("})?$");

                    // The regex runs on the raw text, so input that decimal.TryParse accepted with
                    // a thousands separator, a plus sign or surrounding spaces is still rejected
                    // here.
                    if (Regex.IsMatch(target.ToString(), regexStr.ToString()))
                    {
                        isSuccessful = true;
                    }
                }
            }

            return isSuccessful;
        }

        /// <summary>
        /// 检验目标字符串，是否为浮点数
        /// </summary>
        /// <param name="target">目标字符串</param>
        /// <returns>结果</returns>
        public static bool IsDecimal(string target)
        {
            var isSuccessful = false;

            // decimal.TryParse uses the current culture and allows signs, a decimal point,
            // thousands separators and surrounding whitespace, but not exponent notation such as
            // "1e5". Null gives false.
            if (decimal.TryParse(target, out _))
            {
                isSuccessful = true;
            }
            else
            {
                isSuccessful = false;
            }

            return isSuccessful;
        }

        public static double GetDoubleValue(object value)
        {
            return GetDoubleValue(value, 0.0);
        }

        public static double GetDoubleValue(object value, double defaultValue)
        {
            switch (value)
            {
                case var _ when Convert.IsDBNull(value):
                case null:
                    return defaultValue;
                default:
                {
                    // Unlike IsDecimal, double.TryParse accepts exponent notation, so "1e3" gives
                    // 1000.
                    return double.TryParse(value.ToString(), out var safeValueOut) ? safeValueOut : defaultValue;
                }
            }
        }

        /// <summary>
        ///  截取指定格式的值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static float CutDecimalValue(float value, string format)
        {
            // format must be a composite format string such as "{0:F2}". With it, 3.14159f becomes
            // "3.14" and then 3.14f. F formats round rather than cut, so 2.347f gives 2.35f. Text
            // that does not parse back returns 0.
            var outString = string.Format(format, value);
            return GetFloatValue(outString);
        }

        /// <summary>
        /// 获取整形倒序字节数组
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] GetIntReversedByteValue(int data, int len)
        {
            // Bytes start in machine order and the array is reversed at the end. On a
            // little-endian machine, 258 with len 2 gives {0x02, 0x01} and then {0x01, 0x02}. len
            // 6 gives four leading zeros, and a len below 4 drops the high bytes before the
            // reversal.
            var bytes = BitConverter.GetBytes(data);
            var newBytes = new byte[len];
            for (var i = 0; i < len; i++)
            {
                // Positions beyond the int's four bytes are zero-filled, which is what lets len
                // exceed 4.
                newBytes[i] = i < bytes.Length ? bytes[i] : (byte)0;
            }

            Array.Reverse(newBytes);
            return newBytes;
        }

        /// <summary>
        /// 获取整形字节数组
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] GetIntByteValue(int data, int len)
        {
            var bytes = BitConverter.GetBytes(data);
            var newBytes = new byte[len];
            for (var i = 0; i < len; i++)
            {
                // Same packing as GetIntReversedByteValue but without the reversal, so the output
                // stays in machine byte order.
                newBytes[i] = i < bytes.Length ? bytes[i] : (byte)0;
            }

            return newBytes;
        }

        /// <summary>
        /// 密码加密
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public static string PasswordEncryption(string pwd)
        {
            var algorithm = SHA1.Create();
            var bytes = Encoding.UTF8.GetBytes(pwd);
            var hashed = algorithm.ComputeHash(bytes);
            // The 20-byte SHA-1 digest of the UTF-8 bytes becomes 40 uppercase hex characters, and
            // equal inputs always give equal strings. A null pwd throws in Encoding.GetBytes.
            return string.Join("", hashed.Select(b => $"{b:x2}").ToArray()).ToUpper();
        }
    }
}
