/*
 * Static helpers that filter strings by character class, check simple formats, format durations,
 * countdowns, percentages, byte sizes and thousands separators, and read an "r,g,b" string as a
 * Color.
 */
using UnityEngine;
using System;

namespace jalriNor.Utils
{
    public class StringUtils
    {
        /// <summary>
        /// 去掉特殊字符 只留字母
        /// </summary>
        /// <returns>The letter.</returns>
        /// <param name="str">String.</param>
        public static string OnlyLetter(string str)
        {
            // "Ab-1 c" becomes "Abc"; non-ASCII letters are dropped too.
            string strdef = System.Text.RegularExpressions.Regex.Replace(str, "[^a-zA-Z]", string.Empty);
            return strdef;
        }

        public static int OnlyInteger(string str)
        {
            // Signs go with other non-digits, so "a-12b3" gives 123; text with no digits leaves ""
            // and int.Parse throws FormatException.
            string strdef = System.Text.RegularExpressions.Regex.Replace(str, "[^0-9]", string.Empty);

            return int.Parse(strdef);
        }

        public static bool IsInteger(string str)
        {
            foreach (char c in str)
            {
                // Only digits and '-' pass, in any position, so "1-2", "-" and "" all return true.
                if ((c < '0' || c > '9') && c != '-')
                    return false;
            }

            return true;
        }

        public static bool IsBool(string str)
        {
            if (string.IsNullOrEmpty(str))
                return false;
            else
                return str.ToLower().Equals("true") || str.ToLower().Equals("false");
        }

        /// <summary>
        /// 是否包含字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool ContainsLetter(string str)
        {
            foreach (char c in str)
            {
                // Anything but digits, '.' and '-' counts, so "1.5" is false while "1 5" is true;
                // "" is false.
                if ((c < '0' || c > '9') && c != '.' && c != '-')
                    return true;
            }

            return false;
        }

        public static string FloatStrToIntStr(string str)
        {
            if (string.IsNullOrEmpty(str))
                return str;
            int dotIndex = str.IndexOf(".");
            if (dotIndex < 0)
                return str;
            // Cuts at the first dot without rounding: "12.9" gives "12", "-3.7" gives "-3".
            return str.Substring(0, dotIndex);
        }

		public static string Name(string str)
		{
			// Removes one non-alphanumeric character followed by trailing whitespace, then trims:
			// "Bob! " gives "Bob".
			string strdef = System.Text.RegularExpressions.Regex.Replace(str, @"[^a-zA-Z0-9]\s$", string.Empty).Trim();
			return strdef;		
		}

		/// <returns>The chinese.</returns>
		public static bool IsChinese(string str)
		{
			string pattern = @"[\u4e00-\u9fa5]";
			// True if any character lies in U+4E00 to U+9FA5, so mixed text with one such
			// character matches.
			return System.Text.RegularExpressions.Regex.IsMatch(str, pattern);
		}


        /// <summary>
        /// 时间表
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string ToMinutes(float time)
        {
            // Convert.ToInt32 rounds half to even: 88.5 gives 88, 89.5 gives 90.
            return ToMinutes(Convert.ToInt32(time));
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="totalTime"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string ToMinutesCountDown(float totalTime, float time)
        {
            // Remaining seconds are totalTime minus time; e.g. 60 and 15.2 give 44.8, rounded to
            // 45, shown "00:45".
            return ToMinutes(Convert.ToInt32(totalTime - time));
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string ToSecondsCountDown(float totalTime, float time)
        {
            return ToSeconds(Convert.ToInt32(totalTime - time));
        }

        public static string ToMinutes(int time)
        {
            TimeSpan totalTime = new TimeSpan(0, 0, time);
            // Minutes are not capped at 59: 125 gives "02:05" and 3725 gives "62:05".
            string minutes = totalTime.TotalMinutes >= 10 ? ((int)totalTime.TotalMinutes).ToString() : "0" + totalTime.Minutes.ToString();
            string seconds = totalTime.Seconds >= 10 ? totalTime.Seconds.ToString() : "0" + totalTime.Seconds.ToString();
            return minutes + ":" + seconds;

        }

        public static string ToSeconds(int time)
        {
            // Pads one digit only: 7 gives "07", 125 stays "125".
            return time >= 10 ? time.ToString() : "0" + time.ToString();
        }

        public static string ToCountDown(long endTime, long now)
        {
            // Both values are milliseconds, as FromMilliseconds below reads their difference.
            if (now >= endTime)
                return "00:00:00";

            var offset = TimeSpan.FromMilliseconds(endTime - now);
            if (offset.Days > 0)
            {
                // 90,000,000 ms is one day and one hour, giving "1d 1h".
                return string.Format("{0}d {1}h", offset.Days, offset.Hours);
            }
            else
            {
                // Rebuilding from hours, minutes and seconds drops milliseconds, so 3,723,500 ms
                // prints "01:02:03".
                offset = new TimeSpan(offset.Hours, offset.Minutes, offset.Seconds);
                return offset.ToString();
            }

        }

        /// <param name="percent">Percent.</param>
        public static string ToPercent(float percent)
        {
            // P1 multiplies by 100 with one decimal, so 0.256 gives 25.6 with the current
            // culture's percent sign and spacing.
            return string.Format("{0:P1}", percent);
        }

        /// <summary>
        /// 把字符串RGB值转换为COLOR
        /// </summary>
        /// <param name="colorStr">Color string.</param>
        public static Color ToColor(string colorStr)
        {
            try
            {
                // "255,128,0" gives r 1, g about 0.502, b 0; other part counts, parse errors or
                // null input fall through to white.
                string[] colorInt = colorStr.Split(',');
                if (colorInt.Length == 3)
                    return new Color()
                    {
                        r = Convert.ToSingle(colorInt[0]) / 255f,
                        g = Convert.ToSingle(colorInt[1]) / 255f,
                        b = Convert.ToSingle(colorInt[2]) / 255f,
                        a = 1
                    };
            }
            catch (Exception)
            {

            }

            return Color.white;
        }

        public static string ToHours(double minutes)
        {          
            // Gives hours and two-digit minutes, dropping fractions: 125.7 gives "2:05".
            return (int)(minutes / 60) + ":" + ((int)minutes %60).ToString("00");
        }

        public static string ToKB(long byteCount)
        {
            // 1536 gives "1.5KB".
            return (byteCount * 1.0f / 1024).ToString("0.0") + "KB";
            
        }

        public static string ToMB(long byteCount)
        {
            return (byteCount * 1.0f / (1024 *1024)).ToString("0.0") + "MB";
        }

        public static string ToSize(long byteCount)
        {
            // The switch is at 1,048,576 bytes; 1,048,575 rounds to "1024.0KB".
            if (byteCount >= 1024 * 1024)
                return ToMB(byteCount);
            return ToKB(byteCount);
        }

        public static string AddComma(int value)
        {
            // 1234567 gives "1,234,567" where the culture uses commas.
            return decimal.Parse(value.ToString()).ToString("#,##0");
        }
    }
}
