/*
 * Exercises the gauge windows (digital, graph, file writer, analog) and the gauge options dialog
 * against two debug meters held by the shared static MeterManager. The constructor rebuilds that
 * manager with meters "a" and "b" and enables it, and Dispose disables and clears it, so each test
 * starts from the same two meters. Every test runs its body through UI.Run, pushes frames into a
 * meter with Feed and then reads the gauge's private controls through Reflect. Bound must come
 * after the test has set any settings it needs, because its Reload call is what applies them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Gauges;
using Meters;
using Utils;
using Xunit;
using static Tests.Frames;

namespace Tests
{
    public class GaugeTests : IDisposable
    {
        /// <summary>
        /// Meter "a", the first meter every gauge is bound to by Bound.
        /// </summary>
        readonly Meter _a;
        /// <summary>
        /// Meter "b", used as the second meter in the combine test and as the meter picked in the
        /// options dialog.
        /// </summary>
        readonly Meter _b;

        public GaugeTests()
        {
            // The meters go into locals because a readonly field can't be assigned inside a
            // lambda; they are copied to the fields once UI.Run returns.
            Meter a = null, b = null;
            UI.Run(() =>
            {
                // MeterManager is static and outlives each test, so whatever an earlier test left
                // behind is cleared first.
                MeterManager.Clear();
                a = new Meter("Debug Reader", "none", 19200, "a");
                b = new Meter("Debug Reader", "none", 19200, "b");
                MeterManager.Add(a);
                MeterManager.Add(b);
                // Enabling the manager starts every meter it holds, as MeterTests shows; readings
                // fed to a stopped meter are ignored.
                MeterManager.Enabled = true;
            });
            _a = a;
            _b = b;
        }

        public void Dispose()
        {
            UI.Run(() => { MeterManager.Enabled = false; MeterManager.Clear(); });
        }

        /// <summary>
        /// Binds the gauge's first meter to "a", then shows it and reloads it so that the settings
        /// already set on the gauge take effect. Returns the same gauge so a call can wrap a
        /// constructor.
        /// </summary>
        T Bound<T>(T gauge) where T : Gauge
        {
            gauge.Settings.Meter1Key = _a.Key;
            gauge.Show();
            gauge.Reload();
            return gauge;
        }

        [Fact]
        public void DigitalGauge_ShowsTheMetersValue()
        {
            UI.Run(() =>
            {
                var g = Bound(new frmDigitalGauge());
                // ShowMax is set after Bound, and no Reload follows, yet the max label below is
                // still filled in.
                g.Settings.ShowMax = true;
                Feed(_a, Volts(12));
                Assert.Equal(12, g.Value.Value, 6);
                // Values are formatted with four decimals followed by the unit symbol.
                Assert.Equal("12.0000 V", Reflect.Get<Label>(g, "lblValue").Text);
                Assert.Equal("Max: 12.0000 V", Reflect.Get<Label>(g, "lblMinMax").Text);
                g.Close();
            });
        }

        /// <summary>
        /// Meter "a" is the left operand and "b" the right: with a = 8 and b = 2, ADD gives 10,
        /// SUBTRACT 8 − 2 = 6, MULTIPLY 16 and DIVIDE 8 / 2 = 4.
        /// </summary>
        [Theory]
        [InlineData(FunctionEnum.ADD, 10)]
        [InlineData(FunctionEnum.SUBTRACT, 6)]
        [InlineData(FunctionEnum.MULTIPLY, 16)]
        [InlineData(FunctionEnum.DIVIDE, 4)]
        public void Gauge_CombinesTwoMeters(FunctionEnum function, double expected)
        {
            UI.Run(() =>
            {
                var g = new frmDigitalGauge();
                g.Settings.Meter2Key = _b.Key;
                g.Settings.CombineMeters = true;
                g.Settings.CombineFunction = function;
                // The combined value takes this symbol in place of the meters' own unit, which the
                // EndsWith check below confirms.
                g.Settings.Symbol = "W";
                Bound(g);
                Feed(_b, Volts(2));
                Feed(_a, Volts(8));
                Assert.Equal(expected, g.Value.Value, 6);
                Assert.EndsWith(" W", Reflect.Get<Label>(g, "lblValue").Text);
                g.Close();
            });
        }

        [Fact]
        public void Graph_KeepsNewestRowsLive_AndSliderShowsStoredWindow()
        {
            UI.Run(() =>
            {
                var g = Bound(new frmGraph());
                // Sixty readings, 1 V to 60 V, against a live view that holds 50 rows.
                for (int i = 1; i <= 60; i++)
                    Feed(_a, Volts(i));
                var shown = Reflect.Get<DataTable>(g, "_showValues");
                Assert.Equal(50, shown.Rows.Count);
                // Only the newest 50 readings stay live: rows run from 11 to 60, and the chart
                // holds the same 50 points.
                Assert.Equal(11.0, (double)shown.Rows[0]["Value"], 6);
                Assert.Equal(60.0, (double)shown.Rows[49]["Value"], 6);
                var chart = Reflect.Get<System.Windows.Forms.DataVisualization.Charting.Chart>(g, "chart1");
                Assert.Equal(50, chart.Series[0].Points.Count);

                // Live feed must be off before the slider is moved; the scroll handler is called
                // directly because setting Value does not raise the Scroll event.
                Reflect.Get<CheckBox>(g, "chkLiveFeed").Checked = false;
                Reflect.Get<TrackBar>(g, "tbProgress").Value = 50;
                Reflect.Call(g, "tbProgress_Scroll", g, EventArgs.Empty);
                // With the slider at 50 the window begins at reading 6, which was already dropped
                // from the live view, so the graph keeps more readings than it shows.
                Assert.Equal(6.0, (double)shown.Rows[0]["Value"], 6);
                Assert.Equal(50, shown.Rows.Count);
                Assert.Equal(6.0, chart.Series[0].Points[0].YValue, 6);
                g.Close();
            });
        }

        [Fact]
        public void FileWriter_AppendsOrKeepsLatest_AndEmptiesAtStart()
        {
            UI.Run(() =>
            {
                string path = Path.GetTempFileName();
                File.WriteAllText(path, "old\n");
                var g = new frmFileGauge();
                g.Settings.SavePath = path;
                // OverwriteStart empties the file when Bound reloads the gauge, so the "old" line
                // is gone before any reading arrives.
                g.Settings.OverwriteStart = true;
                g.Settings.AppendValues = true;
                Bound(g);
                Assert.Equal(string.Empty, File.ReadAllText(path));
                Feed(_a, Volts(1));
                Feed(_a, Volts(2));
                // With AppendValues on, each reading adds one line: two readings give two lines.
                Assert.Equal(2, File.ReadAllLines(path).Length);

                // Turning append off needs no Reload: the next reading replaces the file's
                // contents with a single line.
                g.Settings.AppendValues = false;
                Feed(_a, Volts(3));
                var lines = File.ReadAllLines(path);
                Assert.Single(lines);
                // The line holds tab-separated fields, the raw value and then its formatted text.
                Assert.Contains("\t3\t3.0000 V", lines[0]);

                // a path in a missing folder is logged when the file is emptied at start
                var log = new List<string>();
                Global.LogEvent logged = (s, message) => log.Add(message);
                Global.Instance.OnLogEvent += logged;
                g.Settings.SavePath = Path.Combine(path + ".missing", "values.txt");
                g.Reload();
                // The handler is removed before the asserts so that a failed assert can't leave it
                // attached to the global log.
                Global.Instance.OnLogEvent -= logged;
                Assert.Contains(log, l => l.StartsWith("Error: File Writer"));
                g.Close();
                File.Delete(path);
            });
        }

        [Fact]
        public void AnalogGauge_ResetMinAndResetMax_ClearTheirMarks()
        {
            UI.Run(() =>
            {
                var g = Bound(new frmAnalogGauge());
                Feed(_a, Volts(2));
                Feed(_a, Volts(8));
                // MinMark and MaxMark follow the lowest and highest readings, here 2 and 8.
                Assert.Equal(2, g.MinMark.Value, 6);
                Assert.Equal(8, g.MaxMark.Value, 6);
                g.ResetMin();
                // ResetMin clears only the minimum mark; the maximum keeps 8.
                Assert.Null(g.MinMark);
                Assert.Equal(8, g.MaxMark.Value, 6);
                g.ResetMax();
                Feed(_a, Volts(5));
                // After both resets the next reading, 5, starts both marks again.
                Assert.Equal(5, g.MinMark.Value, 6);
                Assert.Equal(5, g.MaxMark.Value, 6);
                g.Close();
            });
        }

        [Fact]
        public void Options_RefuseNoMeter_AndWriteTheSettingsOnOk()
        {
            UI.Run(() =>
            {
                var settings = new GaugeSettings();
                var frm = new frmGaugeOptions { Settings = settings };
                frm.Show();
                // Pressing OK with no meter chosen brings up exactly one message, which
                // DismissMessages closes and collects, and nothing is written to the settings.
                var messages = UI.DismissMessages(() => Reflect.Get<Button>(frm, "btnOK").PerformClick());
                Assert.Single(messages);
                Assert.Null(settings.Meter1Key);

                // Once meter "b" is picked, OK closes the dialog with DialogResult.OK and writes
                // the meter key, value type and ShowMin into the given settings object.
                Reflect.Get<ComboBox>(frm, "cboMeter1").SelectedItem = _b;
                Reflect.Get<ComboBox>(frm, "cboValueType1").SelectedItem = Enums.ValueTypeEnum.Max;
                Reflect.Get<CheckBox>(frm, "chkShowMin").Checked = true;
                Reflect.Get<Button>(frm, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(_b.Key, settings.Meter1Key);
                Assert.Equal(Enums.ValueTypeEnum.Max, settings.Meter1ValueType);
                Assert.True(settings.ShowMin);
            });
        }
    }
}
