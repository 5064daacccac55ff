/*
 * Tests that drive the app's MDI windows on the UI thread through UI.Run and check window state,
 * the saved layout and log ordering. The constructor ensures the main window exists and clears all
 * meters, and Dispose closes every form and clears meters again, so each test starts with no child
 * windows or meters. The save/load test builds several windows, snapshots them with
 * FormManager.Save, changes them, then checks that FormManager.Load puts everything back. The two
 * log tests check that entries appear newest first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CommonForms;
using DataReader;
using Gauges;
using Meters;
using Utils;
using WindowManager;
using Xunit;
using static Tests.Frames;

namespace Tests
{
    public class WindowTests : IDisposable
    {
        public WindowTests()
        {
            UI.Run(() => { MainWindow.Get(); MeterManager.Clear(); });
        }

        public void Dispose()
        {
            UI.Run(() => { FormManager.CloseAll(); MeterManager.Clear(); });
        }

        static T Child<T>() where T : Form
        {
            // Returns the most recently listed live MDI child of type T, or null if there is none;
            // disposed forms are skipped so a closed window is never returned.
            return Global.Instance.MDIParent.MdiChildren.OfType<T>().LastOrDefault(f => !f.IsDisposed);
        }

        [Fact]
        public void SaveThenLoad_RestoresLogTimerGaugeResetWindowAndVirtualMeter()
        {
            UI.Run(() =>
            {
                // the timer window exists from the start, but only a shown one is saved
                typeof(FormManager).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new frmTimer());
                Assert.Null(FormManager.Save().SelectSingleNode("Timer"));
                var main = Global.Instance.MDIParent;
                // Adding a virtual meter is what gives the MDI parent a frmVirtual child, which
                // the next line fetches.
                var virt = new Meter("Virtual", "", 0, "virtual");
                MeterManager.Add(virt);
                var vm = Child<frmVirtual>();
                // The mode, option and limit controls are private, so they are reached by field
                // name through Reflect.Get.
                Reflect.Get<ComboBox>(vm, "cboMode").SelectedItem = ModeEnum.Current;
                Reflect.Get<ComboBox>(vm, "cboOption").SelectedItem = VoltageTypeEnum.DC;
                Reflect.Get<CommonControls.ValueTextBox>(vm, "txtMin").Value = 1;
                Reflect.Get<CommonControls.ValueTextBox>(vm, "txtMax").Value = 3;
                vm.TrackValue = 50;

                FormManager.ShowMeterLog();
                FormManager.ShowTimer();
                var log = Child<frmMeterLog>();
                log.SetBounds(10, 20, 300, 200);
                Child<frmTimer>().SetBounds(40, 50, 250, 120);
                var reset = new frmResetMeters { MdiParent = main };
                reset.Show();
                reset.SetBounds(60, 70, 480, 290);
                var gauge = new frmAnalogGauge { MdiParent = main };
                var s = gauge.Settings;
                s.Meter1Key = virt.Key; s.Meter1ValueType = Enums.ValueTypeEnum.Max; s.MinValue = -1; s.MaxValue = 9;
                s.MajorTick = 5; s.MinorTick = 2; s.ShowMin = true; s.Symbol = "x"; s.GraphType = GraphTypeEnum.AREA_GRAPH;
                s.CombineFunction = FunctionEnum.DIVIDE; s.SavePath = "/tmp/g.txt"; s.AppendValues = true;
                s.IndicatorColor = Color.Red; s.BackgroundColor = Color.FromArgb(10, 20, 30); s.AltBackgroundColor = Color.Blue;
                gauge.Show();
                gauge.Reload();

                // Snapshot taken after every window is configured; the steps up to Load then
                // deliberately change or close windows, so the assertions only pass if Load
                // restores the saved values.
                XmlElement saved = FormManager.Save();
                gauge.Close();
                reset.Close();
                log.SetBounds(0, 0, 200, 100);
                Reflect.Get<ComboBox>(vm, "cboMode").SelectedItem = ModeEnum.Voltage;
                Reflect.Get<CommonControls.ValueTextBox>(vm, "txtMax").Value = 10;
                // The reader is fetched before Load and checked afterwards, so the Min 1.0, Max
                // 3.0 and Current mode asserted later must have been written back into this same
                // object, overriding the Max 10 and Voltage mode set just above.
                var v = (Virtual)Reader(virt);

                Assert.True(FormManager.Load(saved));
                Assert.Equal(new Rectangle(10, 20, 300, 200), Child<frmMeterLog>().Bounds);
                Assert.Equal(new Rectangle(40, 50, 250, 120), Child<frmTimer>().Bounds);
                Assert.Equal(new Rectangle(60, 70, 480, 290), Child<frmResetMeters>().Bounds);
                Assert.Equal(new object[] { 1.0, 3.0, ModeEnum.Current, VoltageTypeEnum.DC, 50 }, new object[] { v.Min, v.Max, v.Mode, v.VoltageType, vm.TrackValue });
                var g = Child<frmAnalogGauge>();
                // The original gauge was closed, so Load must create a new form with the saved
                // settings.
                Assert.NotSame(gauge, g);
                var r = g.Settings;
                // ShowMax and OverwriteStart were never set, so false here is their restored
                // default value.
                Assert.Equal(new object[] { virt.Key, Enums.ValueTypeEnum.Max, -1.0, 9.0, 5, 2, true, false, "x", GraphTypeEnum.AREA_GRAPH, FunctionEnum.DIVIDE, "/tmp/g.txt", true, false },
                    new object[] { r.Meter1Key, r.Meter1ValueType, r.MinValue, r.MaxValue, r.MajorTick, r.MinorTick, r.ShowMin, r.ShowMax, r.Symbol, r.GraphType, r.CombineFunction, r.SavePath, r.AppendValues, r.OverwriteStart });
                // Colors are compared by ToArgb, because Color equality also compares names, and
                // Color.Red would not equal an unnamed color with the same ARGB value.
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.FromArgb(10, 20, 30).ToArgb(), Color.Blue.ToArgb() },
                    new[] { r.IndicatorColor.Value.ToArgb(), r.BackgroundColor.Value.ToArgb(), r.AltBackgroundColor.Value.ToArgb() });
            });
        }

        [Fact]
        public void MeterLog_ListsUpdatesOfMetersAddedLater()
        {
            UI.Run(() =>
            {
                // The log window is opened before the meter exists, so it must pick up meters
                // added later.
                FormManager.ShowMeterLog();
                var m = new Meter("Debug Reader", "none", 19200, "logged");
                MeterManager.Add(m);
                m.Start();
                Feed(m, Volts(3));
                Feed(m, Volts(4));
                var items = Reflect.Get<ListBox>(Child<frmMeterLog>(), "lstLog").Items.Cast<string>().ToList();
                // Newest first: the reading of 4 V is at index 0 and 3 V below it, each formatted
                // with four decimals after the meter name.
                Assert.EndsWith(" : logged : 4.0000 V", items[0]);
                Assert.EndsWith(" : logged : 3.0000 V", items[1]);
            });
        }

        [Fact]
        public void AppLog_ShowsLinesNewestFirst()
        {
            UI.Run(() =>
            {
                FormManager.ShowAppLog();
                Global.Instance.AddLog("first line");
                Global.Instance.AddLog("second line");
                var items = Reflect.Get<ListBox>(Child<frmAppLog>(), "lstLog").Items.Cast<string>().ToList();
                // AddLog entries are listed newest first, so the second line comes before the
                // first.
                Assert.EndsWith(" : second line", items[0]);
                Assert.EndsWith(" : first line", items[1]);
            });
        }
    }
}
