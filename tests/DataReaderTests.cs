/*
 * Unit tests for the meter decoders. Each test feeds a frame straight to UpdateValue, or to the
 * private _usb_DataReceived through Reflect, then checks the decoded value, mode and flags, and
 * that malformed frames throw ApplicationException or are ignored. The serial decoders get the
 * port name "none" and are never opened, except in the one test that runs socat to make a linked
 * pair of ptys. The USB tests build reports with Reports and cover frames split across reports or
 * starting in the middle of a frame. The last tests cover the model table, both GetMeter factories
 * and the debug reader window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataReader;
using Meters;
using Xunit;
using static Tests.Frames;

namespace Tests
{
    public class DataReaderTests
    {
        [Fact]
        public void ES51922_DecodesFrameAndRefusesBadRangeAndShortFrame()
        {
            // The meter is never opened, so UpdateValue alone drives the decoding.
            var m = new ES51922("none", 19200);
            // range '1', count 01234, ';' volts, status: sign (byte 7 bit 2), option 3: DC and auto, option 4: hold
            m.UpdateValue("101234;" + S(4) + S(0) + S(0) + S(8 | 2) + S(2) + "\r\n");
            // The count 01234 times the range multiplier 0.001 gives 1.234, and the sign bit turns
            // it into -1.234.
            Assert.Equal(-1.234, m.Value, 6);
            Assert.Equal(ModeEnum.Voltage, m.Mode);
            Assert.Equal(0.001, m.Multiplier, 9);
            Assert.Equal(VoltageTypeEnum.DC, m.VoltageType);
            Assert.Equal(RangeModeEnum.Auto, m.RangeMode);
            Assert.True(m.IsHold);
            // Range '9' is refused, and so is a volts frame that lacks its status and option
            // bytes.
            Assert.Throws<ApplicationException>(() => m.UpdateValue("901234;00000\r\n"));
            Assert.Throws<ApplicationException>(() => m.UpdateValue("101234;\r\n"));
        }

        [Fact]
        public void ES51960_DecodesFrameAndRefusesBadFunction()
        {
            var m = new ES51960("none", 2400);
            // range '2', digits 4700, '7' ohms, status: battery (bit 2), overload (bit 0)
            m.UpdateValue("24700" + "7" + S(4 | 1) + S(0) + S(0) + "\r\n");
            // The digits 4700 in ohms range '2' give 47000, so that range scales the count by 10;
            // the overload bit sets Level to OL, yet the value is still decoded.
            Assert.Equal(47000, m.Value, 6);
            Assert.Equal(ModeEnum.Resistance, m.Mode);
            Assert.True(m.IsBatteryWarn);
            Assert.Equal(LevelEnum.OL, m.Level);
            // 'X' is no function code, so the frame throws.
            Assert.Throws<ApplicationException>(() => m.UpdateValue("24700" + "X" + "000\r\n"));
        }

        [Fact]
        public void ES51962_DecodesVoltsAndRpmAndRefusesBadRange()
        {
            var m = new ES51962("none", 2400);
            // The count 1234 times 0.001 with the sign bit gives -1.234.
            m.UpdateValue("11234;" + S(4) + S(0) + S(8 | 2) + "\r\n");
            Assert.Equal(-1.234, m.Value, 6);
            Assert.Equal(ModeEnum.Voltage, m.Mode);
            Assert.Equal(VoltageTypeEnum.DC, m.VoltageType);
            Assert.Equal(RangeModeEnum.Auto, m.RangeMode);
            // frequency function with the judge bit (byte 6 bit 3) is RPM, ten times the Hz scale
            m.UpdateValue("01500" + "2" + S(8) + S(0) + S(0) + "\r\n");
            Assert.Equal(ModeEnum.RPM, m.Mode);
            // The digits 1500 in range '0' give 1500 on the Hz scale, and the judge bit multiplies
            // that by ten, to 15000.
            Assert.Equal(15000, m.Value, 6);
            // Range '9' is refused.
            Assert.Throws<ApplicationException>(() => m.UpdateValue("91234;000\r\n"));
        }

        [Fact]
        public void ES51964_DecodesFrameAndIgnoresShortFrame()
        {
            var m = new ES51964("none", 19200);
            // range '0' of volts is x0.001; byte 12: sign (bit 0), DC (bit 3)
            m.UpdateValue(Es51964('0', "1234", ';', 0, 8 | 1) + "\n");
            // RawValue keeps the signed count -1234 before the range multiplier; Value is -1234
            // times 0.001.
            Assert.Equal(-1.234, m.Value, 6);
            Assert.Equal(-1234, m.RawValue, 6);
            Assert.Equal(ModeEnum.Voltage, m.Mode);
            Assert.Equal(VoltageTypeEnum.DC, m.VoltageType);
            // a current frame ('=' range '1' is x1e-8) after the volts frame is read as current
            m.UpdateValue(Es51964('1', "1234", '=') + "\n");
            Assert.Equal(ModeEnum.Current, m.Mode);
            // 1234 times 1e-8 is 1.234e-5, which is why the assert checks 12 decimal places.
            Assert.Equal(1.234e-5, m.Value, 12);
            // a frequency frame ('2') is a frequency, not a duty cycle
            m.UpdateValue(Es51964('2', "1000", '2') + "\n");
            Assert.Equal(FreqModeEnum.Frequency, m.FreqMode);
            // A frame this short is ignored rather than thrown on, so Value stays at 1000 from the
            // frequency frame.
            m.UpdateValue("0012\n");
            Assert.Equal(1000, m.Value, 6);
        }

        [Fact]
        public void ES51986_DecodesFlagsRpmAndRefusesBadRangeAndFunction()
        {
            var m = new ES51986("none", 19230);
            // '?' mA range '1' is x1e-4; status sign; option 1 hold and min; option 2 AC, manual
            m.UpdateValue("11234?" + S(4) + S(8 | 2) + S(4) + "\r\n");
            // The count 1234 in mA range '1' times 1e-4 gives 0.1234, made negative by the sign
            // bit.
            Assert.Equal(-0.1234, m.Value, 9);
            Assert.Equal(ModeEnum.Current, m.Mode);
            Assert.True(m.IsHold);
            Assert.Equal(PeakEnum.Min, m.Peak);
            Assert.Equal(VoltageTypeEnum.AC, m.VoltageType);
            Assert.Equal(RangeModeEnum.Manual, m.RangeMode);
            // overload, then the judge bit turning frequency into RPM
            m.UpdateValue("30500" + "2" + S(8 | 1) + S(0) + S(2) + "\r\n");
            Assert.Equal(ModeEnum.RPM, m.Mode);
            // The count 500 in range '3' ends at 5000000, ten thousand times the count, once the
            // judge bit applies the factor of ten for RPM.
            Assert.Equal(5000000, m.Value, 3);
            Assert.Equal(LevelEnum.OL, m.Level);
            // RangeMode follows the latest frame, so the Manual of the earlier frame becomes Auto.
            Assert.Equal(RangeModeEnum.Auto, m.RangeMode);
            Assert.Throws<ApplicationException>(() => m.UpdateValue("71234;000\r\n"));
            // Range '7' and function 'X' are both refused.
            Assert.Throws<ApplicationException>(() => m.UpdateValue("11234X000\r\n"));
        }

        [Fact]
        public void FS9721LP3_DecodesSegmentsAndRefusesUnsyncedFrame()
        {
            var m = new FS9721LP3("none", 2400);
            // -12.34 mV DC, auto: digits 1 2 3 4 as segments, sign in byte 1, point in byte 5, milli in byte 10, volts in byte 12
            string frame = Latin1(0x12, 0x18, 0x25, 0x35, 0x4b, 0x59, 0x6f, 0x72, 0x87, 0x90, 0xa8, 0xb1, 0xc4, 0xd0);
            m.UpdateValue(frame);
            // The digits 1234, with the point making 12.34 and milli scaling, give 0.01234, made
            // negative by the sign bit.
            Assert.Equal(-0.01234, m.Value, 9);
            Assert.Equal(ModeEnum.Voltage, m.Mode);
            Assert.Equal(VoltageTypeEnum.DC, m.VoltageType);
            Assert.True(m.IsHold);
            // Moving the last byte to the front gives the same fourteen bytes out of order, which
            // the decoder refuses instead of decoding.
            Assert.Throws<ApplicationException>(() => m.UpdateValue(frame[13] + frame.Substring(0, 13)));
        }

        [Fact]
        public void FS9721LP3_Serial_SyncsAgainAfterAByteTooMany()
        {
            // Needs libptyshim.so in LD_PRELOAD; without it the hint text is searched, and the
            // failure shows it.
            Assert.Contains("libptyshim.so", Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "run the tests under stubs/serial/with-shim");
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string port = Path.Combine(dir, "dmm");
            // socat links two raw ptys: bytes written to port + ".in" are read from port, which
            // the meter opens.
            var socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={0}.in", port)) { UseShellExecute = false });
            var m = new FS9721LP3(port, 2400);
            try
            {
                // Both links must exist before the meter opens its end.
                Assert.True(UI.WaitFor(() => File.Exists(port) && File.Exists(port + ".in")));
                // the frame of the decode test with each byte's position 1 to 14 in its high nibble
                int[] low = { 0x2, 0x8, 0x5, 0x5, 0xb, 0x9, 0xf, 0x2, 0x7, 0x0, 0x8, 0x1, 0x4, 0x0 };
                // (i + 1) << 4 | b puts position i + 1 in the high nibble, so index 0 becomes 0x12
                // and index 13 becomes 0xe0.
                var minus = low.Select((b, i) => (byte)((i + 1) << 4 | b)).ToArray();
                var plus = (byte[])minus.Clone();
                plus[1] = 0x20;     // no sign
                // Two signed frames, one stray 0x00, then four unsigned frames: the stray byte
                // throws the framing off, and only frames read after the reader syncs again give a
                // positive value.
                var line = minus.Concat(minus).Concat(new byte[] { 0x00 }).Concat(plus).Concat(plus).Concat(plus).Concat(plus).ToArray();
                m.Open();
                using (var pty = new FileStream(port + ".in", FileMode.Open, FileAccess.Write))
                    pty.Write(line, 0, line.Length);
                // Only the unsigned frames give +0.01234, so reaching it shows that frames were
                // found again after the stray byte.
                Assert.True(UI.WaitFor(() => Math.Abs(m.Value - 0.01234) < 1e-9), "no frame was read after the extra byte");
            }
            finally
            {
                // Closed in finally, so the port is released even when the wait fails, before
                // socat is killed and the folder deleted.
                m.Close();
                socat.Kill();
                socat.WaitForExit(5000);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FS9922DMM4_DecodesFrameAndRefusesShortFrame()
        {
            var m = new FS9922DMM4("none", 2400);
            // -12.34 mA: point '2', status hold and auto, mode milli, range current
            m.UpdateValue(Latin1('-', '1', '2', '3', '4', ' ', 0x32, 0x22, 0x00, 0x40, 0x40, 0x00, '\r', '\n'));
            // The digits 1234 with point '2' give 12.34, milli scales that to 0.01234, and '-'
            // makes it negative.
            Assert.Equal(-0.01234, m.Value, 9);
            Assert.Equal(ModeEnum.Current, m.Mode);
            Assert.True(m.IsHold);
            Assert.Equal(RangeModeEnum.Auto, m.RangeMode);
            // Seven characters fall short of the fourteen-byte frame, so this throws.
            Assert.Throws<ApplicationException>(() => m.UpdateValue("-1234\r\n"));
        }

        /// <summary>Splits a frame into HID reports of a report ID, a length byte and up to 7 payload bytes.</summary>
        static byte[][] Reports(byte[] frame, int size = 7)
        {
            // Rounds up: a 14-byte frame in parts of 7 gives (14 + 6) / 7 = 2 reports, and with
            // size 1 there is one report per byte.
            return Enumerable.Range(0, (frame.Length + size - 1) / size).Select(i =>
            {
                var part = frame.Skip(i * size).Take(size).ToArray();
                // Byte 0, the report ID, stays zero; byte 1 is 0xf0 OR the payload length, so a
                // full part gives 0xf7; the payload starts at byte 2, and unused bytes stay zero.
                var report = new byte[9];
                report[1] = (byte)(0xf0 | part.Length);
                part.CopyTo(report, 2);
                return report;
            }).ToArray();
        }

        [Fact]
        public void ES51922_Usb_ReassemblesTwoReportsIntoAFrame()
        {
            var m = new ES51922(0x1a86, 0xe008, 0);
            var reports = Reports(Encoding.ASCII.GetBytes("101234;00080\r\n"));
            Reflect.Call(m, "_usb_DataReceived", reports[0]);
            // The first report holds only seven of the fourteen bytes, so no frame is complete yet
            // and Value keeps its initial 0.
            Assert.Equal(0, m.Value);
            Reflect.Call(m, "_usb_DataReceived", reports[1]);
            // The second report completes the frame: the count 01234 times 0.001 gives 1.234.
            Assert.Equal(1.234, m.Value, 6);
            Assert.Equal(ModeEnum.Voltage, m.Mode);
            // the tail of a frame, then a whole one, each byte in a report of its own
            foreach (var report in Reports(Encoding.ASCII.GetBytes("34;00080\r\n102345;00080\r\n"), 1))
                Reflect.Call(m, "_usb_DataReceived", report);
            // Only the whole frame 102345 can give 2.345, so the leading tail must be dropped
            // rather than joined to it.
            Assert.Equal(2.345, m.Value, 6);
        }

        [Fact]
        public void FS9922DMM4_Usb_ReassemblesTwoReportsIntoAFrame()
        {
            var m = new FS9922DMM4(0x1a86, 0xe008, 0);
            // 1.234 micro (mode byte 9 bit 7) volts (range byte 10 bit 7), AC (status byte 7 bit 3)
            var frame = new byte[] { (byte)'+', (byte)'1', (byte)'2', (byte)'3', (byte)'4', (byte)' ', 0x31, 0x08, 0x00, 0x80, 0x80, 0x00, (byte)'\r', (byte)'\n' };
            // the reading starts with the second half of a frame
            var reports = Reports(frame);
            // reports[1] is sent first, then both halves in order, so the first complete frame
            // begins in the third report.
            foreach (var report in new[] { reports[1] }.Concat(reports))
                Reflect.Call(m, "_usb_DataReceived", report);
            // The digits 1234 with point '1' give 1.234, and micro scales that by 1e-6.
            Assert.Equal(1.234e-6, m.Value, 12);
            Assert.Equal(ModeEnum.Voltage, m.Mode);
            Assert.Equal(VoltageTypeEnum.AC, m.VoltageType);
        }

        [Fact]
        public void Victor_Usb_DescramblesReport()
        {
            var m = new Victor(0x1244, 0xd237, 0);
            var frame = new byte[14];
            frame[2] = 0x01;            // sign
            frame[3] = 0x01;            // volts
            frame[4] = 0x02;            // milli
            frame[6] = 0x08 | 0x40;     // DC, hold
            frame[7] = 0x40;            // point: /100
            frame[12] = 0x8C; frame[11] = 0x4C; frame[10] = 0xCC; frame[9] = 0x2C; // 1 2 3 4
            // Report byte i + 1 carries frame byte order[i], so the meter must undo both this
            // reordering and the key.
            int[] order = { 6, 13, 5, 11, 2, 7, 9, 8, 3, 10, 12, 0, 4, 1 };
            const string key = "jodenxunickxia";
            Action send = () =>
            {
                var report = new byte[15];
                for (int i = 0; i < 14; i++)
                    report[i + 1] = (byte)(frame[order[i]] + key[i]);
                Reflect.Call(m, "_usb_DataReceived", report);
            };
            send();
            // The digits 1234 divided by 100 give 12.34, milli scales that to 0.01234, and the
            // sign byte makes it negative.
            Assert.Equal(-0.01234, m.Value, 9);
            Assert.Equal(ModeEnum.Voltage, m.Mode);
            Assert.Equal(VoltageTypeEnum.DC, m.VoltageType);
            Assert.True(m.IsHold);
            frame[3] = 0x10;            // frequency
            // Sent again with only the function byte changed.
            send();
            Assert.Equal(ModeEnum.Frequency, m.Mode);
            Assert.Equal(FreqModeEnum.Frequency, m.FreqMode);
        }

        [Fact]
        public void SupportedModels_ListLookupAndBothFactories()
        {
            var models = SupportedModel.SupportedModels;
            // The Virtual model must stay last in the list.
            Assert.Equal("Virtual", models.Last().Model);
            Assert.Contains(models, s => s.Series == "ES51968");
            Assert.Equal(19230, SupportedModel.GetModelInfo("Tenma 72-7750").DefaultSerialSpeed);
            // An unknown name gives null from GetModelInfo, while GetMeter throws for it below.
            Assert.Null(SupportedModel.GetModelInfo("No Such Meter"));

            // The string overload takes a port and a baud, and the int overload takes two ints;
            // each name must map to the class asserted.
            Assert.IsType<ES51978>(SupportedModel.GetMeter("ISO-TECH IDM103N", "none", 2400));
            Assert.IsType<ES51968>(SupportedModel.GetMeter("Cyrustek ES51968", "none", 19230));
            Assert.IsType<ES51986>(SupportedModel.GetMeter("UNI-T UT60G", "none", 19230));
            Assert.IsType<FS9721LP3>(SupportedModel.GetMeter("Tekpower TP4000ZC", "none", 2400));
            Assert.IsType<FS9922DMM4>(SupportedModel.GetMeter("Uni-T UT61D", 0x1a86, 0xe008));
            Assert.IsType<Victor>(SupportedModel.GetMeter("Pro'sKit MT-1820 (USB)", 0x1244, 0xd237));
            Assert.Throws<ApplicationException>(() => SupportedModel.GetMeter("No Such Meter", "none", 2400));
            // The int overload throws for this name as well.
            Assert.Throws<ApplicationException>(() => SupportedModel.GetMeter("Amprobe 34XR-A", 1, 2));

            // the chips that share a layout decode through it
            var es51978 = (DMMBase)SupportedModel.GetMeter("ISO-TECH IDM103N", "none", 2400);
            // The count 1234 times 0.001 gives 1.234, with no sign bit set.
            es51978.UpdateValue("11234;" + S(0) + S(0) + S(8) + "\r\n");
            Assert.Equal(1.234, es51978.Value, 6);
        }

        [Fact]
        public void DebugReader_TypedFrameReachesTheMeter()
        {
            UI.Run(() =>
            {
                // Starting a Debug Reader meter opens an frmDebugReader form, and the last one
                // open is taken as this meter's.
                var meter = new Meter("Debug Reader", "none", 19200, "debug");
                meter.Start();
                var form = Application.OpenForms.OfType<Form>().Last(f => f.GetType().Name == "frmDebugReader");
                // The frame goes in without its trailing carriage return.
                Reflect.Get<TextBox>(form, "txtFrame").Text = Volts(42).TrimEnd('\r');
                Reflect.Get<Button>(form, "btnSend").PerformClick();
                // Checked straight after the click, with no wait, so the typed frame must reach
                // the meter synchronously.
                Assert.Equal(42, meter.Value, 6);
                Assert.Equal(ModeEnum.Voltage, meter.Mode);
                meter.Stop();
                meter.Dispose();
            });
        }
    }
}
