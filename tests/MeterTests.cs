/*
 * Covers the Meter class and the static MeterManager: statistics and formatting of readings, hold,
 * throttling of update events, start and stop, key handling, and saving and loading the meter list
 * as XML. DebugMeter builds a started "Debug Reader" meter that is not registered with the
 * manager; a test adds it only when it needs to. The constructor and Dispose clear the shared
 * manager so that meters never carry over from one test to the next. Most tests run inside UI.Run,
 * feed frames built by the Frames helpers, and then check the meter's properties.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DataReader;
using Meters;
using Utils;
using Xunit;
using static Tests.Frames;

namespace Tests
{
    public class MeterTests : IDisposable
    {
        public MeterTests()
        {
            UI.Run(() => MeterManager.Clear());
        }

        public void Dispose()
        {
            UI.Run(() => { MeterManager.Enabled = false; MeterManager.Clear(); });
        }

        /// <summary>
        /// Returns a meter that is already started, so frames fed to it are read at once.
        /// </summary>
        static Meter DebugMeter(string name = "m")
        {
            var m = new Meter("Debug Reader", "none", 19200, name);
            m.Start();
            return m;
        }

        [Fact]
        public void Statistics_FollowReadings_SkipOverload_AndResetOnModeChange()
        {
            UI.Run(() =>
            {
                var m = DebugMeter();
                // With two smoothing samples, Smoothed is the mean of the last two readings: (5 +
                // 8) / 2 = 6.5.
                m.SmoothSamples = 2;
                Feed(m, Volts(2));
                Feed(m, Volts(5));
                Feed(m, Volts(8));
                // After 2, 5 and 8: Min 2, Max 8, Average (2 + 5 + 8) / 3 = 5, and Delta 5 − 8 =
                // −3, the previous reading minus the current one.
                Assert.Equal(8, m.Value, 6);
                Assert.Equal(2, m.Min.Value, 6);
                Assert.Equal(8, m.Max.Value, 6);
                Assert.Equal(5, m.Average, 6);
                Assert.Equal(-3, m.Delta, 6);
                Assert.Equal(6.5, m.Smoothed, 6);
                // GetValue returns the same statistics, selected by value type; Sampled maps to
                // the smoothed value.
                Assert.Equal(5, m.GetValue(Enums.ValueTypeEnum.Average).Value, 6);
                Assert.Equal(2, m.GetValue(Enums.ValueTypeEnum.Min).Value, 6);
                Assert.Equal(8, m.GetValue(Enums.ValueTypeEnum.Max).Value, 6);
                Assert.Equal(6.5, m.GetValue(Enums.ValueTypeEnum.Sampled).Value, 6);
                Assert.Equal(-3, m.GetValue(Enums.ValueTypeEnum.Delta).Value, 6);
                Assert.Equal("8.0000 V", m.GetFormattedValue(m.Value));
                Assert.Equal("DC", m.OptionString);

                // an overload reading (byte 13 bit 3) leaves the statistics alone and formats as Overload
                Feed(m, Volts(9000, 8));
                Assert.Equal(8, m.Max.Value, 6);
                Assert.Equal(LevelEnum.OL, m.Level);
                Assert.Equal("Overload", m.GetFormattedValue(m.Value));

                // a new mode (ohms on range '1', x1) starts the statistics again
                Feed(m, Es51964('1', "0100", '3'));
                Assert.Equal(ModeEnum.Resistance, m.Mode);
                // Only the resistance reading counts after the mode change, so Min and Average are
                // both 100.
                Assert.Equal(100, m.Min.Value, 6);
                Assert.Equal(100, m.Average, 6);
                m.Dispose();
            });
        }

        [Fact]
        public void Hold_FreezesValue()
        {
            // Runs without UI.Run, and the frames are fed as raw text lines.
            var m = new Meter("UNI-T UT60G", "none", 19230, "held");
            m.Start();
            Feed(m, "31234;" + S(0) + S(0) + S(8) + "\r\n");
            Feed(m, "35678;" + S(0) + S(8) + S(8) + "\r\n");
            // The second frame is held, so the value and the maximum both stay at the first
            // reading, 1234.
            Assert.Equal(1234, m.Value, 6);
            Assert.Equal(1234, m.Max.Value, 6);
            m.Dispose();
        }

        [Fact]
        public void SampleDelay_ThrottlesUpdateEvent()
        {
            UI.Run(() =>
            {
                var m = DebugMeter();
                m.SampleDelay = 60;
                int updates = 0;
                // Counts OnUpdateEvent calls, which SampleDelay throttles.
                m.OnUpdateEvent += s => updates++;
                Feed(m, Volts(1));
                Feed(m, Volts(2));
                Feed(m, Volts(3));
                // Three readings raise only one update event, yet Value still holds the latest
                // reading, 3: readings are taken and only the event is held back.
                Assert.Equal(1, updates);
                Assert.Equal(3, m.Value, 6);
                m.Dispose();
            });
        }

        [Fact]
        public void StartStop_TestSetNewMeterAndUpdateKey()
        {
            UI.Run(() =>
            {
                var m = DebugMeter();
                Assert.True(m.IsRunning);
                m.Stop();
                // A stopped meter ignores the frame, so Value stays 0.
                Feed(m, Volts(7));
                Assert.Equal(0, m.Value, 6);

                m.UpdateKey("KEY1");
                // A key that is only whitespace is ignored, so the key stays "KEY1".
                m.UpdateKey(" ");
                Assert.Equal("KEY1", m.Key);

                m.Start();
                // Switching a running meter to the "Virtual" model keeps it running and keeps its
                // key.
                m.SetNewMeter("Virtual");
                Assert.True(m.IsVirtual);
                Assert.True(m.IsRunning);
                Assert.Equal("KEY1", m.Key);
                Assert.NotEqual(string.Empty, m.Test());
                m.Stop();
                m.Dispose();
            });
        }

        [Fact]
        public void Manager_AddUpdateDeleteClearGetList()
        {
            UI.Run(() =>
            {
                var a = DebugMeter("a");
                var b = DebugMeter("b");
                MeterManager.Add(a);
                MeterManager.Add(b);
                // Adding the same meter a second time throws ApplicationException.
                Assert.Throws<ApplicationException>(() => MeterManager.Add(a));
                Assert.Same(b, MeterManager.Get(b.Key));
                Assert.Null(MeterManager.Get(null));
                Assert.Equal(2, MeterManager.List().Length);

                // Enabled starts every meter in the list, and setting it to false stops them all.
                MeterManager.Enabled = true;
                Assert.True(MeterManager.List().All(x => x.IsRunning));
                MeterManager.Enabled = false;
                Assert.True(MeterManager.List().All(x => !x.IsRunning));

                // Built with the constructor that takes VID and PID in place of a serial port and
                // baud rate.
                var usb = new Meter("Uni-T UT61E", 0x1a86, 0xe008, "usb", 0);
                usb.ComPort = "COM9";
                MeterManager.Add(usb);
                MeterManager.Update(usb);
                // Update sets ComPort back to "USB" for a meter that uses USB, overwriting the
                // "COM9" set above.
                Assert.Equal("USB", usb.ComPort);

                MeterManager.Delete(a.Key);
                Assert.Null(MeterManager.Get(a.Key));
                // Deleting a key that is no longer in the list throws as well.
                Assert.Throws<ApplicationException>(() => MeterManager.Delete(a.Key));
                a.Dispose();
                MeterManager.Clear();
                Assert.Empty(MeterManager.List());
                Assert.NotEqual(string.Empty, MeterManager.Test("Virtual", "", 0));
            });
        }

        [Fact]
        public void Manager_SaveThenLoad_GivesBackTheMeters_AndSkipsUnknownModels()
        {
            UI.Run(() =>
            {
                var serial = new Meter("Uni-T UT70B", "/dev/ttyS9", 2400, "serial");
                serial.SmoothSamples = 4;
                serial.SampleDelay = 2;
                var usb = new Meter("Uni-T UT61E", 0x1a86, 0xe008, "usb", 0);
                MeterManager.Add(serial);
                MeterManager.Add(usb);
                // Save returns the list as XML; Load below replaces the manager's list with the
                // one read from it.
                XmlNode saved = MeterManager.Save();

                Assert.True(MeterManager.Load(saved));
                // A list that has just been loaded is not marked as changed.
                Assert.False(MeterManager.Changed);
                var s = MeterManager.Get(serial.Key);
                var u = MeterManager.Get(usb.Key);
                // Serial settings round-trip: name, model, port, baud, smoothing samples and
                // sample delay.
                Assert.Equal(new object[] { "serial", "Uni-T UT70B", "/dev/ttyS9", 2400, 4, 2 }, new object[] { s.Name, s.Model, s.ComPort, s.Baud, s.SmoothSamples, s.SampleDelay });
                Assert.Equal(new object[] { "usb", 0x1a86, 0xe008, true }, new object[] { u.Name, u.VID, u.PID, u.UseUSB });

                ((XmlElement)saved.FirstChild).SetAttribute("Model", "No Such Meter");
                // Load returns false when a model is unknown, but still loads the other meters:
                // only the USB meter remains.
                Assert.False(MeterManager.Load(saved));
                Assert.Single(MeterManager.List());
                Assert.NotNull(MeterManager.Get(usb.Key));
            });
        }

        [Fact]
        public void ResetWindow_ShowsStatisticsEachSecond_AndResetsSelectedMeters()
        {
            UI.Run(() =>
            {
                var m = DebugMeter("r");
                MeterManager.Add(m);
                Feed(m, Volts(2));
                var frm = new frmResetMeters();
                frm.Show();
                var grid = Reflect.Get<DataGridView>(frm, "grdMeters");
                Assert.Equal(1, grid.Rows.Count);
                // The window fills one row per managed meter with formatted statistics as soon as
                // it opens.
                Assert.Equal("2.0000 V", grid.Rows[0].Cells["Min"].Value);

                Feed(m, Volts(6));
                // The grid refreshes on its own, so the test waits for the new maximum instead of
                // asserting at once; the average is then (2 + 6) / 2 = 4.
                Assert.True(UI.WaitFor(() => "6.0000 V".Equals(grid.Rows[0].Cells["Max"].Value), 3000));
                Assert.Equal("4.0000 V", grid.Rows[0].Cells["Avg"].Value);

                grid.Rows[0].Selected = true;
                // Resetting the selected row sets Min and Max to null and Average to 0.
                Reflect.Get<Button>(frm, "btnResetAll").PerformClick();
                Assert.Null(m.Min);
                Assert.Null(m.Max);
                Assert.Equal(0, m.Average);
                frm.Close();
                // a closed window no longer rebinds when the meters change
                MeterManager.Add(DebugMeter("later"));
                MeterManager.Delete(m.Key);
                m.Dispose();
            });
        }
    }
}
