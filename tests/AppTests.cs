/*
 * End-to-end tests that drive the MDI main window and its child forms on the UI thread through
 * UI.Run, reach private handlers and controls by name through Reflect, and round-trip setups
 * through XML files in the temp folder. MeterManager and FormManager are static and outlive each
 * test, so every test either starts by calling the New menu handler or relies on Dispose. xUnit
 * calls Dispose after each test, on that test's own instance of this class.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataReader;
using Gauges;
using Meters;
using Utils;
using CommonForms;
using WindowManager;
using Xunit;

namespace Tests
{
    public class AppTests : IDisposable
    {
        /// <summary>
        /// Disables the meters, closes every form and empties the meter list, so the next test
        /// starts with no meters or windows from this one.
        /// </summary>
        public void Dispose()
        {
            UI.Run(() => { MainWindow.Get(); MeterManager.Enabled = false; FormManager.CloseAll(); MeterManager.Clear(); });
        }

        [Fact]
        public void SetupFile_SavedAndOpenedAgain_GivesBackMetersAndWindows()
        {
            UI.Run(() =>
            {
                var main = MainWindow.Get();
                // Calling the private New handler first empties any meters and MDI children left
                // over from earlier state.
                Reflect.Call(main, "mnuNew_Click", main, EventArgs.Empty);
                // A serial meter with a port, a baud of 2400 and SmoothSamples 3, all checked
                // again after reopening; the Virtual meter below takes an empty port and zero
                // baud.
                var serial = new Meter("Uni-T UT70B", "/dev/ttyS7", 2400, "bench");
                serial.SmoothSamples = 3;
                MeterManager.Add(serial);
                MeterManager.Add(new Meter("Virtual", "", 0, "sim"));
                FormManager.ShowMeterLog();
                var gauge = new frmDigitalGauge { MdiParent = main };
                gauge.Settings.Meter1Key = serial.Key;
                gauge.Show();
                gauge.Reload();
                // Adding meters and windows must mark the setup as changed, shown as a trailing
                // '*' on the title, before WaitFor's limit of 2000 runs out.
                Assert.True(UI.WaitFor(() => main.Text.EndsWith("*"), 2000));

                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
                main.SaveSetup(path);
                // After saving, the title ends with the file name, so it no longer ends with '*'.
                Assert.EndsWith(Path.GetFileName(path), main.Text);
                Reflect.Call(main, "mnuNew_Click", main, EventArgs.Empty);
                Assert.Empty(MeterManager.List());
                // New must leave no live gauge behind; one that was closed and disposed does not
                // count.
                Assert.DoesNotContain(main.MdiChildren, f => f is frmDigitalGauge && !f.IsDisposed);

                main.OpenSetup(path);
                File.Delete(path);
                // Meters come back under the same Key, which is why the gauge's Meter1Key, saved
                // before reopening, is checked against it below.
                var bench = MeterManager.Get(serial.Key);
                Assert.Equal(new object[] { "bench", "/dev/ttyS7", 3 }, new object[] { bench.Name, bench.ComPort, bench.SmoothSamples });
                Assert.Contains(MeterManager.List(), m => m.Name == "sim" && m.IsVirtual);
                var restored = main.MdiChildren.OfType<frmDigitalGauge>().Single(f => !f.IsDisposed);
                Assert.Equal(serial.Key, restored.Settings.Meter1Key);
                // The meter log that was shown before saving must be reopened and visible.
                Assert.Contains(main.MdiChildren, f => f is frmMeterLog && f.Visible);
            });
        }

        [Fact]
        public void MeterSetup_RefusesASerialMeterWithNoPort_AndItsVirtualMeterKeepsItsWindowAcrossSaveAndOpen()
        {
            UI.Run(() =>
            {
                var main = MainWindow.Get();
                Reflect.Call(main, "mnuNew_Click", main, EventArgs.Empty);
                var setup = new frmMeterSetup();
                setup.Show();
                // Private controls are fetched by field name, so renaming a designer field breaks
                // this test.
                var model = Reflect.Get<ComboBox>(setup, "cboModel");
                var add = Reflect.Get<Button>(setup, "btnAdd");
                Reflect.Get<TextBox>(setup, "txtName").Text = "bench";
                model.SelectedItem = SupportedModel.GetModelInfo("Uni-T UT70B");
                Reflect.Get<ComboBox>(setup, "cboPort").Text = "";
                // A serial model with a blank port must show exactly one message, which
                // DismissMessages closes and returns, and must add no meter.
                Assert.Single(UI.DismissMessages(add.PerformClick));
                Assert.Empty(MeterManager.List());

                model.SelectedItem = SupportedModel.GetModelInfo("Virtual");
                // Switching the same form to the Virtual model needs no port, and adding it opens
                // an frmVirtual window as an MDI child of main.
                add.PerformClick();
                setup.Close();
                var vm = main.MdiChildren.OfType<frmVirtual>().Single(f => !f.IsDisposed);
                Reflect.Get<CommonControls.ValueTextBox>(vm, "txtMin").Value = 0;
                Reflect.Get<CommonControls.ValueTextBox>(vm, "txtMax").Value = 10;
                Reflect.Get<ComboBox>(vm, "cboOption").SelectedItem = VoltageTypeEnum.DC;
                vm.TrackValue = 30;
                vm.Location = new System.Drawing.Point(70, 80);

                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
                main.SaveSetup(path);
                Reflect.Call(main, "mnuNew_Click", main, EventArgs.Empty);
                main.OpenSetup(path);
                File.Delete(path);
                var back = main.MdiChildren.OfType<frmVirtual>().Single(f => !f.IsDisposed);
                // Min and Max must come back as the doubles 0.0 and 10.0 and TrackValue as the int
                // 30, because object arrays are compared element by element with type, and a boxed
                // 0 does not equal 0.0.
                Assert.Equal(new object[] { 0.0, 10.0, VoltageTypeEnum.DC, 30, new System.Drawing.Point(70, 80) },
                    new object[] { back.VirtualMeter.Min, back.VirtualMeter.Max, back.VirtualMeter.VoltageType, back.TrackValue, back.Location });
            });
        }

        [Fact]
        public void Open_KeepsEarlierLogLines_LogsUnknownModels_AndRefusesAForeignFile()
        {
            UI.Run(() =>
            {
                var main = MainWindow.Get();
                // Logged before any log window exists; the line must still be listed once the log
                // is shown.
                Global.Instance.AddLog("before the log is shown");
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
                // A meter with an unknown model: OpenSetup must log it rather than throw.
                File.WriteAllText(path, "<Setup><Meters><Meter Name=\"x\" Model=\"No Such Meter\" ComPort=\"p\" Baud=\"1\" /></Meters><Windows /></Setup>");
                main.OpenSetup(path);
                FormManager.ShowAppLog();
                var log = main.MdiChildren.OfType<frmAppLog>().Single();
                var items = Reflect.Get<ListBox>(log, "lstLog").Items.Cast<string>().ToList();
                // Log items carry a prefix, then ' : ', then the message.
                Assert.Contains(items, l => l.EndsWith(" : before the log is shown"));
                Assert.Contains(items, l => l.Contains("could not be loaded"));

                MeterManager.Add(new Meter("Debug Reader", "none", 19200, "kept"));
                File.WriteAllText(path, "<Other />");
                // A file whose root is not Setup throws ApplicationException and, as the next
                // assert shows, leaves the meters already loaded in place.
                Assert.Throws<ApplicationException>(() => main.OpenSetup(path));
                File.Delete(path);
                Assert.Contains(MeterManager.List(), m => m.Name == "kept");
            });
        }

        [Fact]
        public void StartStopAllAndSave_ShowTheirErrors()
        {
            UI.Run(() =>
            {
                var main = MainWindow.Get();
                Reflect.Call(main, "mnuNew_Click", main, EventArgs.Empty);
                MeterManager.Add(new Meter("Uni-T UT70B", "", 2400, "no port"));
                // Starting all meters while one of them has no port must report the failure as
                // exactly one message.
                Assert.Single(UI.DismissMessages(() => Reflect.Call(main, "mnuStartStop_Click", main, EventArgs.Empty)));

                string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                // The setup is saved into a fresh folder that is deleted at once, so a later save
                // to that path fails.
                main.SaveSetup(Path.Combine(dir, "setup.xml"));
                Directory.Delete(dir, true);
                // mnuSave_Click runs after the folder of the last save is gone, and must show
                // exactly one message.
                Assert.Single(UI.DismissMessages(() => Reflect.Call(main, "mnuSave_Click", main, EventArgs.Empty)));
            });
        }

        /// <summary>
        /// Walks up from the folder of the test binaries to the first folder holding App.sln, so
        /// the scripts passed to bash can be found by path.
        /// </summary>
        static string RepoRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "App.sln"))) dir = dir.Parent;
            return dir.FullName;
        }

        [Fact]
        public void SerialMeter_ReadsFramesFromTheStandInMeter()
        {
            // When LD_PRELOAD is unset, the hint text is searched instead, so a failure shows how
            // to run the test.
            Assert.Contains("libptyshim.so", Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "run the tests under stubs/serial/with-shim");
            string root = RepoRoot();
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string port = Path.Combine(dir, "dmm");
            // bash runs meter.sh with the port path, a frames file and 0.2; the test then waits
            // for the port file to appear.
            var sender = Process.Start(new ProcessStartInfo("bash", string.Format("\"{0}\" \"{1}\" \"{2}\" 0.2", Path.Combine(root, "stubs/serial/meter.sh"), port, Path.Combine(root, "stubs/serial/ut70b.frames"))) { UseShellExecute = false });
            try
            {
                UI.Run(() =>
                {
                    Assert.True(UI.WaitFor(() => File.Exists(port)));
                    var m = new Meter("Uni-T UT70B", port, 2400, "serial");
                    m.Start();
                    // The readings 1.234 and then 1.25 must each arrive within 10000, and the
                    // message tells which step failed.
                    Assert.True(UI.WaitFor(() => Math.Abs(m.Value - 1.234) < 1e-9, 10000), "no frame reached the meter");
                    Assert.True(UI.WaitFor(() => Math.Abs(m.Value - 1.25) < 1e-9, 10000));
                    m.Stop();
                    // the same pty opens again and reads again
                    int frames = 0;
                    // Only frames read after the restart are counted, and more than one must
                    // arrive.
                    m.OnDataEvent += (s, e) => frames++;
                    m.Start();
                    Assert.True(UI.WaitFor(() => frames > 1, 10000), "no frame after the port was opened again");
                    m.Stop();
                    m.Dispose();
                });
            }
            finally
            {
                // The script is killed even when an assert fails, and the temp folder holding the
                // port is removed.
                sender.Kill();
                sender.WaitForExit(5000);
                Directory.Delete(dir, true);
            }
        }
    }
}
