using System;
using System.Linq;

namespace THCUtils
{
    /// <summary>
    /// Text forms of raw meter data for logs and error messages.
    /// </summary>
    public static class Converter
    {
        /// <summary>Each char as two hex digits, space separated: "A\n" gives "41 0A".</summary>
        public static string ToHex(string data)
        {
            return string.Join(" ", data.Select(c => ((int)c).ToString("X2")));
        }

        /// <summary>The low eight bits as 0 and 1, most significant first.</summary>
        public static string IntToBinary(int value)
        {
            return Convert.ToString(value & 0xff, 2).PadLeft(8, '0');
        }
    }
}
