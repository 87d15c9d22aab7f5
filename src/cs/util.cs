/*
 * Small static string helpers with no shared state. They cover a check for 32 lowercase letters or
 * digits, an MD5 hex digest, byte-wise percent-encoding of UTF-8 text, and regex match and extract
 * wrappers. Most of them catch exceptions and return false, an empty string or null instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace renmenex.cs
{
    public class util
    {
        public static bool isGuid(string str)
        {
            //验证guid
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            try
            {
                // The pattern accepts any lowercase letter, not just a to f, and rejects hyphens
                // and capitals. A 32-character lowercase hex string such as md5's output matches,
                // but the hyphenated 36-character GUID form does not.
                Regex regex = new Regex("^[a-z0-9]{32}$");
                return regex.IsMatch(str);
            }
            catch { };
            return false;
        }

        /// <summary>
        /// 计算MD5
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string md5(string s)
        {
            try
            {
                //创建MD5实例
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] data = Encoding.UTF8.GetBytes(s);
                //计算MD5
                data = md5.ComputeHash(data);
                //释放资源
                md5.Clear();
                string md5str = "";
                for (int i = 0; i < data.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits, and PadLeft turns 0x0A into "0a"
                    // rather than "a". The 16 digest bytes give a 32-character string.
                    md5str += Convert.ToString(data[i], 16).PadLeft(2, '0');
                }
                return md5str.PadLeft(32, '0');
            }
            catch { };
            // Reached when s is null: Encoding.UTF8.GetBytes throws, the exception is swallowed,
            // and callers get an empty string instead of a digest.
            return "";
        }


        /// <summary>
        /// unicode编码
        /// </summary>
        /// <param name="str">中文字符串</param>
        /// <returns>unicode编码</returns>
        public static string encode(string str)
        {
            if (string.IsNullOrEmpty(str)) { return null; }
            StringBuilder sb = new StringBuilder();
            byte[] bts = Encoding.UTF8.GetBytes(str);
            for (int i = 0; i < bts.Length; i++)
            {
                // Every byte is escaped, ASCII included, so "a" becomes %61 and a three-byte UTF-8
                // character becomes three %xx groups. Null or empty input returns null rather than
                // an empty string.
                sb.Append("%" + Convert.ToString(bts[i], 16).PadLeft(2, '0'));
            }
            return sb.ToString();
        }
        #region 正则类处理方法
        /// <summary>
        /// 正则提取字符串中所有匹配项
        /// </summary>
        /// <param name="input"></param>
        /// <param name="regexStr"></param>
        /// <returns></returns>
        public static List<string> getStringsByRegex(string input, string regexStr)
        {
            List<string> res = new List<string>();
            try
            {
                foreach (Match it in Regex.Matches(input, regexStr))
                {
                    // Matches are trimmed before they are stored. A null input or an invalid
                    // pattern throws inside the try, and the method returns null. No matches give
                    // an empty list.
                    string ss = it.Value.Trim();
                    res.Add(ss);
                }
                return res;
            }
            catch { };
            return null;
        }

        /// <summary>
        /// 正则对字符串匹配
        /// </summary>
        /// <param name="input"></param>
        /// <param name="regexStr"></param>
        /// <returns></returns>
        public static bool isMatchByRegex(string input, string regexStr)
        {
            if (string.IsNullOrEmpty(input) || string.IsNullOrEmpty(regexStr))
            {
                return false;
            }
            try
            {
                return Regex.IsMatch(input, regexStr);
            }
            catch { };
            return false;
        }
        #endregion
    }
}
