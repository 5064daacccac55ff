using System;
using System.Linq;
using DataReader;
using Xunit;

namespace Tests
{
    public class DataReaderTests
    {
        /// <summary>A byte carrying the given low bits, as the chips send them (0x30 | bits).</summary>
        static char S(int bits) { return (char)(0x30 | bits); }

        [Fact]
        public void ES51962_DecodesNegativeAutoRangedDcVolts()
        {
            var m = new ES51962("none", 2400);
            // range '1', digits 1234, ';' volts, status: sign (bit 2), option 3: DC (bit 3) and auto (bit 1)
            m.UpdateValue("11234;" + S(4) + S(0) + S(8 | 2) + "\r\n");
            Assert.Equal(-1.234, m.Value, 6);
            Assert.Equal(ModeEnum.Voltage, m.Mode);
            Assert.Equal(0.001, m.Multiplier, 9);
            Assert.Equal(VoltageTypeEnum.DC, m.VoltageType);
            Assert.Equal(RangeModeEnum.Auto, m.RangeMode);
            Assert.Equal(LevelEnum.Normal, m.Level);
        }
    }
}
