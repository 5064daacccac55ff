using System;

namespace Utils
{
    /// <summary>
    /// Display helpers: unit prefixes and mode symbols for meter values.
    /// </summary>
    public static class Helper
    {
        private static readonly string[] Prefixes = { "p", "n", "µ", "m", "", "k", "M", "G" };

        /// <summary>
        /// The power of ten that scales the value into 1..1000, so 0.0123 gives 1000 (12.3 m) and
        /// 12345 gives 0.001 (12.345 k). Zero and values beyond the prefixes give the nearest end.
        /// </summary>
        public static double GetMultiplier(double value)
        {
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value)) return 1;
            int exp = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3) * 3;
            exp = Math.Max(-12, Math.Min(9, exp));
            return Math.Pow(10, -exp);
        }

        /// <summary>The prefix of a power of ten: 1e-3 gives "m", 1e3 gives "k", 1 gives "".</summary>
        public static string GetMultiplierUnit(double scale)
        {
            int idx = (int)Math.Round(Math.Log10(scale) / 3) + 4;
            if (idx < 0 || idx >= Prefixes.Length) return string.Empty;
            return Prefixes[idx];
        }

        /// <summary>The unit of a ModeEnum name; a frequency in Duty mode is shown in %.</summary>
        public static string GetModeSymbol(string mode, string freqMode)
        {
            switch (mode)
            {
                case "Voltage":
                case "Diode":
                    return "V";
                case "Current":
                    return "A";
                case "Resistance":
                case "Continuity":
                    return "Ω";
                case "Frequency":
                    return freqMode == "Duty" ? "%" : "Hz";
                case "Capacitance":
                    return "F";
                case "Inductance":
                    return "H";
                case "Temperature":
                    return "°";
                case "RPM":
                    return "RPM";
                default:
                    return string.Empty;
            }
        }
    }
}
