using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace THCUtils
{
    /// <summary>
    /// General helpers; GetBit and SubArray also serve as byte extensions.
    /// </summary>
    public static class Common
    {
        private const string KeyChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        private static readonly Random _random = new Random();

        /// <summary>A random alphanumeric key of the given length.</summary>
        public static string GenerateKey(int length)
        {
            var sb = new StringBuilder(length);
            lock (_random)
                for (int i = 0; i < length; i++)
                    sb.Append(KeyChars[_random.Next(KeyChars.Length)]);
            return sb.ToString();
        }

        /// <summary>True when bit number <paramref name="bit"/> (0 is the lowest) is set.</summary>
        public static bool GetBit(this byte b, int bit)
        {
            return (b & (1 << bit)) != 0;
        }

        public static double ConvertCelsiusToFahrenheit(double celsius)
        {
            return celsius * 9.0 / 5.0 + 32.0;
        }

        /// <summary>The <paramref name="length"/> items from <paramref name="index"/> on.</summary>
        public static T[] SubArray<T>(this T[] data, int index, int length)
        {
            T[] result = new T[length];
            Array.Copy(data, index, result, 0, length);
            return result;
        }

        /// <summary>Waits the given milliseconds, pumping window messages while it waits when asked.</summary>
        public static void Sleep(int milliseconds, bool doEvents)
        {
            if (!doEvents)
            {
                Thread.Sleep(milliseconds);
                return;
            }
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>A random double from min to max.</summary>
        public static double NextDouble(Random random, double min, double max)
        {
            return min + random.NextDouble() * (max - min);
        }
    }
}
