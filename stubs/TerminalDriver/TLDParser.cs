// Stand-in for the payment terminal's driver library: its TLD parser and byte conversion.
// A TLD field is tag (4 ASCII digits), byte 31, length (4 ASCII decimal digits), byte 31,
// data (length bytes), byte 30; a message is a run of such fields.
using System;
using System.Collections.Generic;
using System.Text;

namespace BBS.BAXI
{
    public static class TLDParser
    {
        public const byte US = 31;
        public const byte RS = 30;

        public static readonly byte[] TLD_TAG_TERMINAL_ID = Encoding.ASCII.GetBytes("1002");

        /// <summary>
        /// Finds the first field with the given tag and gives its data. False when the tag is not
        /// there or the fields before it are not well formed.
        /// </summary>
        public static bool GetTLDTag(byte[] tag, byte[] data, out byte[] value)
        {
            value = null;
            foreach (KeyValuePair<string, byte[]> field in Fields(data))
            {
                if (field.Key == Encoding.ASCII.GetString(tag))
                {
                    value = field.Value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The well-formed fields of a message, in order; parsing stops at the first malformed one.
        /// </summary>
        internal static List<KeyValuePair<string, byte[]>> Fields(byte[] data)
        {
            var fields = new List<KeyValuePair<string, byte[]>>();
            int pos = 0;
            while (data != null && pos + 10 <= data.Length && data[pos + 4] == US && data[pos + 9] == US)
            {
                int length;
                if (!int.TryParse(Encoding.ASCII.GetString(data, pos + 5, 4), out length) || length < 0 || pos + 10 + length > data.Length)
                    break;
                byte[] value = new byte[length];
                Array.Copy(data, pos + 10, value, 0, length);
                fields.Add(new KeyValuePair<string, byte[]>(Encoding.ASCII.GetString(data, pos, 4), value));
                pos += 10 + length;
                if (pos < data.Length && data[pos] == RS)
                    pos++;
            }
            return fields;
        }

        internal static byte[] Field(string tag, byte[] value)
        {
            var field = new List<byte>(Encoding.ASCII.GetBytes(tag));
            field.Add(US);
            field.AddRange(Encoding.ASCII.GetBytes(value.Length.ToString("D4")));
            field.Add(US);
            field.AddRange(value);
            field.Add(RS);
            return field.ToArray();
        }
    }

    public static class Conversions
    {
        /// <summary>
        /// The first length bytes, each as the char of the same code.
        /// </summary>
        public static char[] ByteArr2CharArr(byte[] bytes, int length)
        {
            char[] chars = new char[length];
            for (int i = 0; i < length; i++)
                chars[i] = (char)bytes[i];
            return chars;
        }
    }
}
