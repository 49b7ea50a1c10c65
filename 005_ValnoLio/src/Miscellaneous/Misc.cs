/*
 * Holds static helpers used by logging and configuration. They cover caller names read from the
 * stack, fixed-width padding, log indentation, one-to-one byte and char conversion, separator
 * escaping, a two-digit date string round trip, directory creation and platform checks. The
 * helpers share no state; the only links between them are that BytesToString and StringToBytes
 * delegate to the array versions and that GetDirectoryDelimiter asks IsRunningLinux.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using ValnoLio.Log;
using System.Globalization;


namespace ValnoLio.Miscellaneous
{
    public static class Misc
    {
        //Get the name of the process (Cynolia_Client or Cynolia_Agent)
        public static string GetApplicationName()
        {
            // Strips the path and extension from the domain's friendly name, so "app.exe" gives
            // "app".
            return System.IO.Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
        }
        public static string GetCurrentMethodName()
        {
            //get method name
            StackTrace st = new StackTrace();
            // Frame 0 is this method, so frame 1 is the method that called it.
            StackFrame sf = st.GetFrame(1);
            MethodBase mb = sf.GetMethod();
            return mb.Name;
        }
        public static string GetClassAndMethodName(int StackIndex)
        {
            StackTrace st = new StackTrace();
            // StackIndex counts from this method: 0 is GetClassAndMethodName, 1 is its caller and
            // 2 is the caller's caller. Logger passes 2 so that the name is that of whoever called
            // Warn, Debug or Msg. Constructors report the name ".ctor".
            StackFrame sf = st.GetFrame(StackIndex);
            MethodBase mb = sf.GetMethod();
            string calledMethod = mb.Name;
            string calledClass = mb.ReflectedType.Name;
            return calledClass + "." + calledMethod;
        }
        public static string GetCurrentClassName()
        {
            StackTrace st = new StackTrace();
            StackFrame sf = st.GetFrame(1);
            MethodBase mb = sf.GetMethod();
            return mb.ReflectedType.Name;
        }
        public static string PadUpTo16(string s)
        {
            string buffer = "                ";
            // Pads to exactly 16 characters, so "abc" gets 13 spaces. Input longer than 16 makes
            // the Substring length negative and throws ArgumentOutOfRangeException.
            return s + buffer.Substring(0, buffer.Length - s.Length);
        }
        public static string PadBlanks(string s, int bufferSize)
        {
            string buffer = "";
            for (int i = 0; i < bufferSize; i++)
                buffer += " ";
            // The same rule applies with bufferSize as the width, so an s longer than bufferSize
            // throws.
            return s + buffer.Substring(0, buffer.Length - s.Length);
        }
        public static string LPad(string s, int bufferSize, char padChar)
        {
            string buffer = "";
            for (int i = 0; i < bufferSize; i++)
                buffer += padChar;
            // Pads on the left: LPad("7", 3, '0') gives "007".
            return (buffer.Substring(0, buffer.Length - s.Length) + s);
        }
        /// <summary>
        /// Adds 21 spaces after every "\n". For example, "a\nb" becomes "a\n", then 21 spaces, then
        /// "b". A trailing newline leaves 21 trailing spaces, and for "\r\n" the "\r" stays before
        /// the "\n".
        /// </summary>
        public static string Indent(string s)
        {
            string buffer = "";
            for (int i = 0; i < 21; i++)
                buffer += " ";

            string result = "";
            while (s.Contains("\n"))
            {
                int idx = s.IndexOf("\n") + "\n".Length;
                result += s.Substring(0, idx) + buffer;
                s = s.Substring(idx);
            }
            if (!s.Contains("\n"))
            {
                result += s;
            }
            return result;
        }
        public static char[] BytesToChars(byte[] bytes)
        {
            char[] chars;
            if (bytes == null) return null;

            chars = new char[bytes.Length];

            for (int i = 0; i < bytes.Length; i++)
            {
                // Each byte becomes the char with the same code, 0–255, so no text encoding is
                // applied.
                chars[i] = (char)bytes[i];
            }
            return chars;
        }
        public static string BytesToString(byte[] bytes)
        {
            if (bytes == null) return null;
            return new string(BytesToChars(bytes));
        }
        public static byte[] CharsToBytes(char[] chars)
        {
            byte[] bytes;
            if (chars == null) return null;

            bytes = new byte[chars.Length];

            for (int i = 0; i < chars.Length; i++)
            {
                // Outside a checked context, a char above 255 keeps only its low 8 bits, so a
                // round trip with BytesToChars is exact only for codes 0–255.
                bytes[i] = (byte)chars[i];
            }
            return bytes;
        }
        public static byte[] StringToBytes(String s)
        {
            if (s == null) return null;
            return CharsToBytes(s.ToCharArray());
        }
        public static string SeparatorsToString(string data)
        {
            // Null becomes "". The result holds token text such as "*US*" or "*LESS*" instead of
            // these control separators and the '<' and '>' characters, and StringToSeparators
            // reverses it.
            string value = data;
            if (value == null) value = "";
            if (value != "")
            {
                value = value.Replace(Convert.ToChar(31).ToString(), "*US*");
                value = value.Replace(Convert.ToChar(30).ToString(), "*RS*");
                value = value.Replace(Convert.ToChar(28).ToString(), "*FS*");
                value = value.Replace(Convert.ToChar(12).ToString(), "*NP*");
                value = value.Replace(Convert.ToChar(14).ToString(), "*SO*");
                value = value.Replace(Convert.ToChar(60).ToString(), "*LESS*");
                value = value.Replace(Convert.ToChar(62).ToString(), "*MORE*");
            }
            return value;
        }
        public static string StringToSeparators(string data)
        {
            string value = data;
            if (value == null) value = "";
            if (value != "")
            {
                // Any token text in the input is converted back, including "*LESS*" that was
                // already in the original string before escaping.
                value = value.Replace("*US*", Convert.ToChar(31).ToString());
                value = value.Replace("*RS*", Convert.ToChar(30).ToString());
                value = value.Replace("*FS*", Convert.ToChar(28).ToString());
                value = value.Replace("*NP*", Convert.ToChar(12).ToString());
                value = value.Replace("*SO*", Convert.ToChar(14).ToString());
                value = value.Replace("*LESS*", Convert.ToChar(60).ToString());
                value = value.Replace("*MORE*", Convert.ToChar(62).ToString());
            }
            return value;
        }
        public static int HexToInt(string hex)
        {
            // Parses digits only: "FF" gives 255, "FFFFFFFF" gives -1, and a "0x" prefix throws
            // FormatException.
            return int.Parse(hex, System.Globalization.NumberStyles.HexNumber);
        }
        public static string DateYYYY_MM_DD()
        {
            // Uses the local time as yyyy_MM_dd, which is the day part of Logger's file names.
            return DateTime.Now.ToString("yyyy_MM_dd");
        }
        public static string DateYYYY_MM_DD_Time()
        {
            // Local time with seven fractional-second digits, used as the prefix of each log
            // entry.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff");
        }

        //convert a string with the format yy-mm-dd hh:mm:ss to a DateTime
        public static DateTime StringToDateTime(string d)
        {
            // Reads two-digit fields at fixed offsets 0, 3, 6, 9, 12 and 15. Separators are not
            // checked, and shorter input throws. The year is one of this century, as
            // DateTimeToString writes it.
            int year = 2000 + Convert.ToInt32(d.Substring(0, 2));
            int month = Convert.ToInt32(d.Substring(3, 2));
            int day = Convert.ToInt32(d.Substring(6, 2));
            int hour = Convert.ToInt32(d.Substring(9, 2));
            int minute = Convert.ToInt32(d.Substring(12, 2));
            int second = Convert.ToInt32(d.Substring(15, 2));

            // The DateTime constructor throws ArgumentOutOfRangeException for impossible values
            // such as month 13.
            return new DateTime(year, month, day, hour, minute, second);
        }
        //convert from DateTime (now) to a string with the format yy-mm-dd hh:mm:ss
        public static string DateTimeToString(DateTime d)
        {
            String year, month, day, hour, minute, second;
            year = d.Year.ToString();
            month = d.Month.ToString();
            day = d.Day.ToString();
            hour = d.Hour.ToString();
            minute = d.Minute.ToString();
            second = d.Second.ToString();

            //force two-digit format for month, day, hours, minutes, seconds, year
            if (year.Length < 2)
                year = "0" + year;

            // A four-digit year keeps its last two digits; years of other lengths are not cut.
            if (year.Length == 4)
                year = year.Substring(2);

            if (month.Length < 2)
                month = "0" + month;

            if (day.Length < 2)
                day = "0" + day;

            if (hour.Length < 2)
                hour = "0" + hour;

            if (minute.Length < 2)
                minute = "0" + minute;

            if (second.Length < 2)
                second = "0" + second;

            // The output has the fixed "yy-MM-dd HH:mm:ss" layout that StringToDateTime reads back
            // by offset.
            return year + "-" + month + "-" + day + " " + hour + ":" + minute + ":" + second;
        }
        /// <summary>
        /// Returns true when the directory already exists or is created; the listed exception types
        /// give false, and Logger skips a message on false.
        /// </summary>
        public static bool createDir(string path)
        {
            if (Directory.Exists(path) == true)
                return true;

            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception e)
            {
                if (e is IOException ||
                    e is UnauthorizedAccessException ||
                    e is ArgumentException ||
                    e is ArgumentNullException ||
                    e is PathTooLongException ||
                    e is DirectoryNotFoundException ||
                    e is NotSupportedException)
                    return false;
            }
            return true;
        }
        //Checks if its running Linux
        public static bool IsRunningLinux()
        {
            // Unix, MacOSX and the raw platform value 128 all count as true; every other platform
            // gives false.
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Unix:
                case PlatformID.MacOSX:
                case (PlatformID)128:
                    return true;
                default:
                    return false;
            }
        }
        //return the appropriate directory delimiter
        public static string GetDirectoryDelimiter()
        {
            if (Misc.IsRunningLinux())
            {
                return "/";
            }

            return "\\";
        }
    }
}
