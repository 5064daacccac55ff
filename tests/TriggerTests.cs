/*
 * Covers triggers and their editing dialogs: trip and reset of the static TriggerManager, the
 * trigger, condition and alert editors, and the alert panels in the main window. The constructor
 * registers one started debug meter "t" and records every OnTriggerTrip and OnTriggerReset in two
 * lists. Triggers added by a test stay in the static TriggerManager, so Dispose disables them all,
 * together with dropping the handlers and clearing the meters. NewTrigger and Above build enabled
 * triggers with "greater than" conditions on meter "t".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Meters;
using Triggers;
using TriggersUI;
using Utils;
using Xunit;
using static Tests.Frames;

namespace Tests
{
    public class TriggerTests : IDisposable
    {
        /// <summary>
        /// The debug meter that every condition built by Above watches.
        /// </summary>
        readonly Meter _m;
        /// <summary>
        /// Triggers passed to OnTriggerTrip, in the order they tripped.
        /// </summary>
        readonly List<Trigger> _tripped = new List<Trigger>();
        /// <summary>
        /// Triggers passed to OnTriggerReset, in the order they reset.
        /// </summary>
        readonly List<Trigger> _reset = new List<Trigger>();

        public TriggerTests()
        {
            Meter m = null;
            // The meter is set up in a local inside UI.Run and copied to the readonly field
            // afterwards, since a lambda can't assign one.
            UI.Run(() =>
            {
                MeterManager.Clear();
                m = new Meter("Debug Reader", "none", 19200, "t");
                MeterManager.Add(m);
                m.Start();
            });
            _m = m;
            // The handlers are attached to static events, so Dispose has to remove them or later
            // tests would still be adding to these lists.
            TriggerManager.OnTriggerTrip += OnTrip;
            TriggerManager.OnTriggerReset += OnReset;
        }

        public void Dispose()
        {
            TriggerManager.OnTriggerTrip -= OnTrip;
            TriggerManager.OnTriggerReset -= OnReset;
            // A disabled trigger does not trip, as the trip test shows, so triggers left over from
            // this test can't fire during a later one.
            foreach (var t in TriggerManager.List()) t.Enabled = false;
            UI.Run(() => MeterManager.Clear());
        }

        void OnTrip(object sender, Trigger t) { _tripped.Add(t); }
        void OnReset(object sender, Trigger t) { _reset.Add(t); }

        /// <summary>
        /// Builds an enabled trigger with the given conditions and registers it with
        /// TriggerManager; every condition must hold for it to trip.
        /// </summary>
        Trigger NewTrigger(string name, params TriggerCondition[] conditions)
        {
            var t = new Trigger { Name = name, Enabled = true };
            foreach (var c in conditions) t.AddCondition(c);
            TriggerManager.Add(t);
            return t;
        }

        TriggerCondition Above(double threshold)
        {
            // A condition that holds while the meter's reading is above the threshold.
            return new TriggerCondition { MeterKey = _m.Key, ValueType = Enums.ValueTypeEnum.None, Comparison = TriggerCondition.ComparisonEnum.GreaterThan, Threshold = threshold };
        }

        [Fact]
        public void Trigger_TripsOnceWhileAllConditionsHold_AndResets()
        {
            UI.Run(() =>
            {
                var t = NewTrigger("over 5", Above(5));
                var disabled = NewTrigger("disabled", Above(5));
                disabled.Enabled = false;
                var both = NewTrigger("over 5 and 9", Above(5), Above(9));

                // 6 trips "over 5"; 7 does not trip it again while it is still tripped, and 7 is
                // too low for "over 5 and 9".
                Feed(_m, Volts(6));
                Feed(_m, Volts(7));
                Assert.Equal(new[] { t }, _tripped);
                // 3 resets "over 5". "over 5 and 9" never tripped, so it doesn't reset.
                Feed(_m, Volts(3));
                Assert.Equal(new[] { t }, _reset);
                // 10 trips "over 5" again and trips "over 5 and 9" for the first time, in the
                // order the triggers were added.
                Feed(_m, Volts(10));
                Assert.Equal(new[] { t, both }, _tripped.Skip(1));
            });
        }

        [Fact]
        public void EditTrigger_AcceptRefusesMissingParts_AndKeepsNameAndEnabled()
        {
            UI.Run(() =>
            {
                var frm = new frmEditTrigger { Mode = frmEditTrigger.ModeEnum.ADD };
                frm.Show();
                var accept = Reflect.Get<Button>(frm, "btnAccept");
                accept.PerformClick();
                // With everything empty, Accept leaves the dialog open.
                Assert.Equal(DialogResult.None, frm.DialogResult);

                Reflect.Get<TextBox>(frm, "txtName").Text = "hot";
                Reflect.Get<CheckBox>(frm, "chkEnabled").Checked = true;
                // A name alone is refused with one message; adding a condition still leaves one
                // message because there is no alert.
                Assert.Single(UI.DismissMessages(accept.PerformClick));
                frm.Trigger.AddCondition(Above(50));
                Assert.Single(UI.DismissMessages(accept.PerformClick));
                Assert.Equal(DialogResult.None, frm.DialogResult);

                frm.Trigger.AddAlert(new TriggerAlert { Mode = TriggerAlert.ModeEnum.Log });
                // Name, condition and alert are all present, so Accept closes with OK and keeps
                // the name and the Enabled flag.
                accept.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal("hot", frm.Trigger.Name);
                Assert.True(frm.Trigger.Enabled);
            });
        }

        [Fact]
        public void EditCondition_AddMakesNew_EditChangesGiven_AndRefusesEmptyFields()
        {
            UI.Run(() =>
            {
                var add = new frmEditCondition { Mode = frmEditCondition.ModeEnum.ADD };
                add.Show();
                // OK with no meter, comparison or threshold gives one message and leaves the
                // dialog open.
                Assert.Single(UI.DismissMessages(Reflect.Get<Button>(add, "btnOK").PerformClick));
                Reflect.Get<ComboBox>(add, "cboMeter").SelectedItem = _m;
                Reflect.Get<ComboBox>(add, "cboComparison").SelectedItem = TriggerCondition.ComparisonEnum.LessThan;
                Reflect.Get<CommonControls.ValueTextBox>(add, "txtThreshold").Text = "2.5";
                Reflect.Get<Button>(add, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, add.DialogResult);
                // In ADD mode a new condition is built from the fields; the threshold text "2.5"
                // is read as the number 2.5.
                Assert.Equal(new object[] { _m.Key, TriggerCondition.ComparisonEnum.LessThan, 2.5 }, new object[] { add.TriggerCondition.MeterKey, add.TriggerCondition.Comparison, add.TriggerCondition.Threshold });

                var given = add.TriggerCondition;
                // In EDIT mode the dialog changes the condition it was given in place rather than
                // building a new one.
                var edit = new frmEditCondition { Mode = frmEditCondition.ModeEnum.EDIT, TriggerCondition = given };
                edit.Show();
                Reflect.Get<CommonControls.ValueTextBox>(edit, "txtThreshold").Value = 7;
                Reflect.Get<Button>(edit, "btnOK").PerformClick();
                Assert.Same(given, edit.TriggerCondition);
                Assert.Equal(7, given.Threshold);
                // The comparison is kept, since only the threshold was edited.
                Assert.Equal(TriggerCondition.ComparisonEnum.LessThan, given.Comparison);
            });
        }

        [Fact]
        public void EditAlert_AddMakesNew_EditChangesGiven_AndRefusesEmptyText()
        {
            UI.Run(() =>
            {
                var add = new frmEditAlert { Mode = frmEditAlert.ModeEnum.ADD };
                add.Show();
                Reflect.Get<ComboBox>(add, "cboMode").SelectedItem = TriggerAlert.ModeEnum.TTS;
                // A TTS alert with empty text is refused with one message.
                Assert.Single(UI.DismissMessages(Reflect.Get<Button>(add, "btnOK").PerformClick));
                Reflect.Get<TextBox>(add, "txtText").Text = "too hot";
                Reflect.Get<Button>(add, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, add.DialogResult);
                Assert.Equal("too hot", add.TriggerAlert.Text);

                var given = add.TriggerAlert;
                // As with conditions, EDIT mode updates the given alert in place: its mode and
                // media file change while the instance stays the same.
                var edit = new frmEditAlert { Mode = frmEditAlert.ModeEnum.EDIT, TriggerAlert = given };
                edit.Show();
                Reflect.Get<ComboBox>(edit, "cboMode").SelectedItem = TriggerAlert.ModeEnum.MediaPlayer;
                Reflect.Get<TextBox>(edit, "txtMediaFile").Text = "/tmp/alarm.wav";
                Reflect.Get<Button>(edit, "btnOK").PerformClick();
                Assert.Same(given, edit.TriggerAlert);
                Assert.Equal(TriggerAlert.ModeEnum.MediaPlayer, given.Mode);
                Assert.Equal("/tmp/alarm.wav", given.MediaFile);
            });
        }

        [Fact]
        public void Alerts_ShowPanelsOnTrip_RemoveThemOnReset_AndLogLogAlerts()
        {
            UI.Run(() =>
            {
                // The alerts window is read from the main window's private field; its panel is
                // shared with triggers from other tests.
                var alerts = Reflect.Get<frmAlerts>(MainWindow.Get(), "_alerts");
                var panel = Reflect.Get<TableLayoutPanel>(alerts, "alertPanel");
                var log = new List<string>();
                Global.LogEvent logged = (s, message) => log.Add(message);
                Global.Instance.OnLogEvent += logged;

                var t = NewTrigger("alarm", Above(5));
                t.AddAlert(new TriggerAlert { Mode = TriggerAlert.ModeEnum.TTS, Text = "alarm" });
                // Three alerts of different kinds: only the TTS and media player ones get a panel,
                // as the count of 2 below shows.
                t.AddAlert(new TriggerAlert { Mode = TriggerAlert.ModeEnum.MediaPlayer, MediaFile = "/nonexistent.wav" });
                t.AddAlert(new TriggerAlert { Mode = TriggerAlert.ModeEnum.Log });
                Feed(_m, Volts(9));
                // The handler is removed before the asserts so that a failing assert can't leave
                // it on the global log.
                Global.Instance.OnLogEvent -= logged;

                // Only panels for this trigger's alerts are counted, so panels belonging to any
                // other trigger in the shared window don't change the result.
                Assert.Equal(2, panel.Controls.OfType<TriggerAlertPanel>().Count(p => t.Alerts.Contains(p.TriggerAlert)));
                // The trip message is logged exactly once.
                Assert.Single(log, "alarm Trigger Tripped");
                // the missing media file is logged, not thrown on another thread
                Assert.Contains(log, l => l.StartsWith("Error: Alert alarm:"));
                // 1 is below the threshold, so the trigger resets and its panels are removed.
                Feed(_m, Volts(1));
                Assert.DoesNotContain(panel.Controls.OfType<TriggerAlertPanel>(), p => t.Alerts.Contains(p.TriggerAlert));
            });
        }
    }
}
