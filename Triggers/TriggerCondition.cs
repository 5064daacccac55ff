using System.ComponentModel;
using Meters;
using Utils;

namespace Triggers
{
    /// <summary>
    /// One test of a meter's value against a threshold.
    /// </summary>
    public class TriggerCondition
    {
        public enum ComparisonEnum
        {
            [Description(">")] GreaterThan,
            [Description(">=")] GreaterOrEqual,
            [Description("<")] LessThan,
            [Description("<=")] LessOrEqual
        }

        /// <summary>Key of the meter in MeterManager.</summary>
        public string MeterKey { get; set; }

        public Enums.ValueTypeEnum ValueType { get; set; }

        public ComparisonEnum Comparison { get; set; }

        public double Threshold { get; set; }

        /// <summary>
        /// False while the meter is missing or has no value of that type (Min before any reading).
        /// </summary>
        public bool Holds()
        {
            Meter m = MeterManager.Get(MeterKey);
            double? value = m == null ? null : m.GetValue(ValueType);
            if (!value.HasValue) return false;
            switch (Comparison)
            {
                case ComparisonEnum.GreaterThan: return value.Value > Threshold;
                case ComparisonEnum.GreaterOrEqual: return value.Value >= Threshold;
                case ComparisonEnum.LessThan: return value.Value < Threshold;
                default: return value.Value <= Threshold;
            }
        }

        public override string ToString()
        {
            Meter m = MeterManager.Get(MeterKey);
            return string.Format("{0} {1} {2} {3}", m == null ? "(no meter)" : m.Name, Enums.GetEnumDescription(ValueType), Enums.GetEnumDescription(Comparison), Threshold);
        }
    }
}
