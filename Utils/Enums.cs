using System;
using System.ComponentModel;
using System.Linq;

namespace Utils
{
    /// <summary>
    /// Shared enums and their display text.
    /// </summary>
    public static class Enums
    {
        /// <summary>Which of a meter's values to read.</summary>
        public enum ValueTypeEnum
        {
            [Description("Value")] None,
            [Description("Average")] Average,
            [Description("Sampled")] Sampled,
            [Description("Min")] Min,
            [Description("Max")] Max,
            [Description("Delta")] Delta
        }

        /// <summary>The DescriptionAttribute text of an enum value, or its name when it has none.</summary>
        public static string GetEnumDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : field.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return attr == null ? value.ToString() : attr.Description;
        }
    }
}
