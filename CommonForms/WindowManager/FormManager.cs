/*
 * Keeps one instance each of the meter log, application log and timer windows, shows them inside
 * the main MDI window when one is set, and saves and restores the window layout as XML. Save walks
 * these forms and the MDI children and writes one element for each visible log or timer, each
 * virtual meter, each gauge and each visible reset window. Load reads the same element names back:
 * it opens log, timer, reset and gauge windows, but it only moves and reconfigures virtual meter
 * windows that already exist. The three static fields are shared by the Show methods, CloseAll,
 * Save and Load, and each is replaced with a new instance when it is found disposed.
 */
using System;
using System.Drawing;
using System.Linq;
using CommonForms;
using Utils;
using System.Xml;
using THCUtils;
using DataReader;
using Gauges;
using Meters;
using System.Windows.Forms;

namespace WindowManager
{
    public static class FormManager
    {
        /// <summary>
        /// These instances are created when the class is first initialised, before any of them is
        /// shown; the application log subscribes to log events in its constructor, so it gathers
        /// lines from then on even while hidden.
        /// </summary>
        static frmMeterLog _meterLog = new frmMeterLog();
        static frmAppLog _appLog = new frmAppLog();
        static frmTimer _timer = new frmTimer();

        #region Init

        public static void Init()
        {
        }

        #endregion

        #region Functions

        #region Show_Forms
        public static void ShowMeterLog()
        {
            // A form that has been closed and disposed cannot be shown again, so a fresh instance
            // takes its place; a form that is only hidden is reused as it is, with its contents.
            if (_meterLog == null || _meterLog.IsDisposed)
            {
                _meterLog = new frmMeterLog();
            }
            // With no MDI parent the window opens as an ordinary top-level form instead of a
            // child.
            if (Global.Instance.MDIParent!=null)
                _meterLog.MdiParent = Global.Instance.MDIParent;
            _meterLog.Show();
        }

        public static void ShowAppLog()
        {
            if (_appLog == null || _appLog.IsDisposed)
            {
                _appLog = new frmAppLog();
            }
            if (Global.Instance.MDIParent != null)
                _appLog.MdiParent = Global.Instance.MDIParent;
            _appLog.Show();
        }

        public static void ShowTimer()
        {
            // Same pattern as the log windows: a disposed timer is replaced, and a hidden one is
            // reused.
            if (_timer == null || _timer.IsDisposed)
                _timer = new frmTimer();
            if (Global.Instance.MDIParent != null)
                _timer.MdiParent = Global.Instance.MDIParent;
            _timer.Show();
        }
        #endregion

        /// <summary>
        /// Closes the three held forms first, then all MDI children, then any other open form
        /// except the MDI container. Each Close is wrapped so that one failure does not stop the
        /// rest. Until the application closes, a log window that was never shown is left as it
        /// is: Close would dispose it without its FormClosing handler, so it keeps its lines and
        /// keeps listening, as it does when the user closes it.
        /// </summary>
        public static void CloseAll()
        {
            // Created is false for a window that was never shown; Global.Instance.Closing lets
            // such a window be closed as well once the application is shutting down.
            if (_meterLog != null && !_meterLog.IsDisposed && (_meterLog.Created || Global.Instance.Closing))
            {
                try
                {
                    _meterLog.Close();
                }
                catch { }
            }
            if (_appLog != null && !_appLog.IsDisposed && (_appLog.Created || Global.Instance.Closing))
            {
                try
                {
                    _appLog.Close();
                }
                catch { }
            }
            // The timer has no Created check, so it is closed whether or not it was ever shown.
            if (_timer != null && !_timer.IsDisposed)
            {
                try
                {
                    _timer.Close();
                }
                catch { }
            }
            if (Global.Instance.MDIParent != null)
            {
                // MdiChildren returns an array, so the loop can go on safely while children close
                // and leave the MDI parent.
                foreach (Form child in Global.Instance.MDIParent.MdiChildren)
                {
                    try
                    {
                        if (!child.IsDisposed)
                        {
                            child.Close();
                        }
                    }
                    catch { }
                }
            }
            // OpenForms shrinks as forms close, so it is copied to an array first; enumerating it
            // directly while closing forms would change the collection during the loop.
            foreach (Form child in Application.OpenForms.Cast<Form>().ToArray())
            {
                try
                {
                    // The MDI container is skipped, so the main window stays open and the
                    // application keeps running.
                    if (!child.IsDisposed && !child.IsMdiContainer) child.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns a Windows element holding one child element per saved window. The element
        /// belongs to a new XmlDocument but is not appended to it, so a caller that places it in
        /// another document must import it there.
        /// </summary>
        public static XmlElement Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Windows");

            // The meter log is written only while it is visible, so a hidden or never-shown log is
            // not reopened by Load.
            if (_meterLog != null && !_meterLog.IsDisposed && _meterLog.Visible == true)
            {
                XmlElement logElem = doc.CreateElement("MeterLog");
                logElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Left", _meterLog.Left.ToString()));
                logElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Top", _meterLog.Top.ToString()));
                logElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Width", _meterLog.Width.ToString()));
                logElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Height", _meterLog.Height.ToString()));
                logElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "WindowState", _meterLog.WindowState.ToString()));
                root.AppendChild(logElem);
            }

            // The timer, too, is written only while it is visible; it exists from the start, shown
            // or not.
            if (_timer != null && !_timer.IsDisposed && _timer.Visible)
            {
                XmlElement timerElem = doc.CreateElement("Timer");
                timerElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Left", _timer.Left.ToString()));
                timerElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Top", _timer.Top.ToString()));
                timerElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Width", _timer.Width.ToString()));
                timerElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Height", _timer.Height.ToString()));
                timerElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "WindowState", _timer.WindowState.ToString()));
                root.AppendChild(timerElem);
            }

            // Every virtual meter and gauge child is written, visible or not; only reset windows
            // are filtered by visibility below.
            if (Global.Instance.MDIParent != null && !Global.Instance.MDIParent.IsDisposed)
            {
                foreach (Form child in Global.Instance.MDIParent.MdiChildren)
                {
                    if (child is frmVirtual)
                    {
                        frmVirtual vm = child as frmVirtual;
                        XmlElement vmElem = doc.CreateElement("VirtualMeter");
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Top", vm.Top.ToString()));
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Left", vm.Left.ToString()));
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "WindowState", vm.WindowState.ToString()));
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Min", vm.VirtualMeter.Min.ToString()));
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Max", vm.VirtualMeter.Max.ToString()));
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Mode", vm.VirtualMeter.Mode.ToString()));
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "FreqMode", vm.VirtualMeter.FreqMode.ToString()));
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "VoltageType", vm.VirtualMeter.VoltageType.ToString()));
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "IsRandom", vm.VirtualMeter.IsRandom.ToString()));
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "TrackValue", vm.TrackValue.ToString()));
                        // Load finds the window by this Key, so a meter written without a key is
                        // skipped when the layout is read back.
                        vmElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Key", vm.VirtualMeter.Key));
                        root.AppendChild(vmElem);
                    }
                    else if (child is Gauge)
                    {
                        Gauge g = child as Gauge;
                        XmlElement gauElem = doc.CreateElement("Gauge");
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Type", g.Type.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "AutoRange", g.Settings.AutoRange.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "CombineFunction", g.Settings.CombineFunction.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "CombineMeters", g.Settings.CombineMeters.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "MajorTick", g.Settings.MajorTick.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "MaxValue", g.Settings.MaxValue.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Meter1Key", g.Settings.Meter1Key));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Meter1ValueType", g.Settings.Meter1ValueType.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Meter2Key", g.Settings.Meter2Key));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Meter2ValueType", g.Settings.Meter2ValueType.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "MinValue", g.Settings.MinValue.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "MinorTick", g.Settings.MinorTick.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "ShowMax", g.Settings.ShowMax.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "ShowMin", g.Settings.ShowMin.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Symbol", g.Settings.Symbol));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Top", g.Top.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Left", g.Left.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Height", g.Height.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Width", g.Width.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "GraphType", g.Settings.GraphType.ToString()));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "SavePath", g.Settings.SavePath));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "OverwriteStart", g.Settings.OverwriteStart));
                        gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "AppendValues", g.Settings.AppendValues));
                        // Colours are written only when set, as the signed integer from ToArgb;
                        // for example, opaque red becomes -65536. Missing colour attributes come
                        // back as null through GetColor.
                        if (g.Settings.IndicatorColor.HasValue)
                            gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "IndicatorColor", g.Settings.IndicatorColor.Value.ToArgb().ToString()));
                        if (g.Settings.BackgroundColor.HasValue)
                            gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "BackgroundColor", g.Settings.BackgroundColor.Value.ToArgb().ToString()));
                        if (g.Settings.AltBackgroundColor.HasValue)
                            gauElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "AltBackgroundColor", g.Settings.AltBackgroundColor.Value.ToArgb().ToString()));
                        
                        root.AppendChild(gauElem);
                    }
                    else if (child is frmResetMeters)
                    {
                        // Hidden reset windows are left out. If several are visible, each is
                        // written, but Load reads back only the first ResetMeters element.
                        if (!child.Visible) continue;
                        XmlElement resetElem = doc.CreateElement("ResetMeters");
                        resetElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Left", child.Left.ToString()));
                        resetElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Top", child.Top.ToString()));
                        resetElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Width", child.Width.ToString()));
                        resetElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "Height", child.Height.ToString()));
                        resetElem.Attributes.Append(XmlUtils.CreateAttribute(doc, "WindowState", child.WindowState.ToString()));
                        root.AppendChild(resetElem);
                    }
                }
            }

            return root;
        }

        /// <summary>
        /// Elements are processed in a fixed order: meter log, timer, reset window, virtual meters,
        /// then gauges. A malformed number, boolean or enum name makes Parse throw and ends the
        /// load there. The method returns true whenever it finishes.
        /// </summary>
        public static bool Load(XmlNode root)
        {
            XmlNode logElem = root.SelectSingleNode("MeterLog");
            if (logElem != null)
            {
                // The meter log instance is reused when it still exists, so its lines are kept; it
                // is replaced only when null or disposed.
                if (_meterLog == null || _meterLog.IsDisposed)
                    _meterLog = new frmMeterLog();
                // Manual start position keeps the Top and Left set below, instead of letting
                // Windows choose a default place when Show runs.
                _meterLog.StartPosition = FormStartPosition.Manual;
                _meterLog.MdiParent = Global.Instance.MDIParent;
                // Each fallback is the form's current value, so a missing attribute leaves that
                // property unchanged; for example, without Width the log keeps its designer width.
                _meterLog.Top = int.Parse(XmlUtils.GetAttribute(logElem, "Top", _meterLog.Top.ToString()));
                _meterLog.Left = int.Parse(XmlUtils.GetAttribute(logElem, "Left", _meterLog.Left.ToString()));
                _meterLog.Width = int.Parse(XmlUtils.GetAttribute(logElem, "Width", _meterLog.Width.ToString()));
                _meterLog.Height = int.Parse(XmlUtils.GetAttribute(logElem, "Height", _meterLog.Height.ToString()));
                // WindowState is stored by its enum name, such as Maximized, and parsed back by
                // name.
                _meterLog.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), XmlUtils.GetAttribute(logElem, "WindowState", _meterLog.WindowState.ToString()));
                _meterLog.Show();
            }

            XmlNode timerNode = root.SelectSingleNode("Timer");
            if (timerNode != null)
            {
                // The timer is always a new instance here, unlike the meter log, which is reused.
                _timer = new frmTimer();
                _timer.StartPosition = FormStartPosition.Manual;
                _timer.MdiParent = Global.Instance.MDIParent;
                _timer.Top = int.Parse(XmlUtils.GetAttribute(timerNode, "Top", _timer.Top.ToString()));
                _timer.Left= int.Parse(XmlUtils.GetAttribute(timerNode, "Left", _timer.Left.ToString()));
                _timer.Width = int.Parse(XmlUtils.GetAttribute(timerNode, "Width", _timer.Width.ToString()));
                _timer.Height= int.Parse(XmlUtils.GetAttribute(timerNode, "Height", _timer.Height.ToString()));
                _timer.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), XmlUtils.GetAttribute(timerNode, "WindowState", _timer.WindowState.ToString()));
                _timer.Show();
            }

            
            // Only one reset window is restored, from the first ResetMeters element found.
            XmlNode resetNode = root.SelectSingleNode("ResetMeters");
            if (resetNode != null)
            {
                frmResetMeters frmReset = new frmResetMeters();
                frmReset.StartPosition = FormStartPosition.Manual;
                frmReset.MdiParent = Global.Instance.MDIParent;
                frmReset.Top = int.Parse(XmlUtils.GetAttribute(resetNode, "Top", frmReset.Top.ToString()));
                frmReset.Left = int.Parse(XmlUtils.GetAttribute(resetNode, "Left", frmReset.Left.ToString()));
                frmReset.Width = int.Parse(XmlUtils.GetAttribute(resetNode, "Width", frmReset.Width.ToString()));
                frmReset.Height = int.Parse(XmlUtils.GetAttribute(resetNode, "Height", frmReset.Height.ToString()));
                frmReset.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), XmlUtils.GetAttribute(resetNode, "WindowState", frmReset.WindowState.ToString()));
                frmReset.Show();
            }

            XmlNodeList meterElems = root.SelectNodes("VirtualMeter");
            if (meterElems != null && meterElems.Count > 0)
            {
                foreach (XmlNode vm in meterElems)
                {
                    // Virtual meter windows are not created here. Each element is matched by Key
                    // to an existing frmVirtual child, so those windows must already be open
                    // before Load runs. Elements with an empty key or with no matching window are
                    // skipped.
                    string key = XmlUtils.GetAttribute(vm, "Key", "");
                    if (string.IsNullOrEmpty(key)) continue;
                    frmVirtual frmVM = (frmVirtual)Global.Instance.MDIParent.MdiChildren.FirstOrDefault(x => x is frmVirtual && ((frmVirtual)x).VirtualMeter.Key == key);
                    if (frmVM == null) continue;

                    // Missing positions fall back to 0, not to the form's current place.
                    frmVM.Top = int.Parse(XmlUtils.GetAttribute(vm, "Top", "0"));
                    frmVM.Left = int.Parse(XmlUtils.GetAttribute(vm, "Left", "0"));
                    // WindowState, Mode, TrackValue and IsRandom are read with no fallback value.
                    frmVM.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), XmlUtils.GetAttribute(vm, "WindowState"));
                    frmVM.VirtualMeter.Min = double.Parse(XmlUtils.GetAttribute(vm, "Min", "0"));
                    frmVM.VirtualMeter.Max = double.Parse(XmlUtils.GetAttribute(vm, "Max", "0"));
                    frmVM.VirtualMeter.Mode = (ModeEnum)Enum.Parse(typeof(ModeEnum), XmlUtils.GetAttribute(vm, "Mode"));
                    frmVM.TrackValue = int.Parse(XmlUtils.GetAttribute(vm, "TrackValue"));
                    frmVM.VirtualMeter.IsRandom = bool.Parse(XmlUtils.GetAttribute(vm, "IsRandom"));
                    // FreqMode falls back to Frequency and VoltageType to DC when the attribute is
                    // absent.
                    frmVM.VirtualMeter.FreqMode = (FreqModeEnum)Enum.Parse(typeof(FreqModeEnum), XmlUtils.GetAttribute(vm, "FreqMode", FreqModeEnum.Frequency.ToString()));
                    frmVM.VirtualMeter.VoltageType = (VoltageTypeEnum)Enum.Parse(typeof(VoltageTypeEnum), XmlUtils.GetAttribute(vm, "VoltageType", VoltageTypeEnum.DC.ToString()));
                    // Called once every property is assigned, so the window's controls show the
                    // loaded values.
                    frmVM.UpdateControls();
                }
            }

            XmlNodeList gaugeElems = root.SelectNodes("Gauge");
            if (gaugeElems != null && gaugeElems.Count > 0)
            {
                foreach (XmlNode gauge in gaugeElems)
                {
                    // Type is read first, because it decides which gauge form GaugeManager
                    // returns; the settings below are then applied to that form.
                    GaugeTypeEnum type = (GaugeTypeEnum)Enum.Parse(typeof(GaugeTypeEnum), XmlUtils.GetAttribute(gauge, "Type"));
                    Gauge frmGauge = GaugeManager.GetGauge(type);

                    frmGauge.StartPosition = FormStartPosition.Manual;
                    // Height and Width keep the gauge's current size when missing, while Top and
                    // Left fall back to 0.
                    frmGauge.Top = int.Parse(XmlUtils.GetAttribute(gauge, "Top", "0"));
                    frmGauge.Left = int.Parse(XmlUtils.GetAttribute(gauge, "Left", "0"));
                    frmGauge.Height = int.Parse(XmlUtils.GetAttribute(gauge, "Height", frmGauge.Height.ToString()));
                    frmGauge.Width = int.Parse(XmlUtils.GetAttribute(gauge, "Width", frmGauge.Width.ToString()));

                    // Both meter keys, their value types, AutoRange, CombineFunction,
                    // CombineMeters, MajorTick and Symbol are read with no fallback value.
                    frmGauge.Settings.Meter1Key = XmlUtils.GetAttribute(gauge, "Meter1Key");
                    frmGauge.Settings.Meter2Key = XmlUtils.GetAttribute(gauge, "Meter2Key");
                    frmGauge.Settings.Meter1ValueType = (Enums.ValueTypeEnum)Enum.Parse(typeof(Enums.ValueTypeEnum), XmlUtils.GetAttribute(gauge, "Meter1ValueType"));
                    frmGauge.Settings.Meter2ValueType = (Enums.ValueTypeEnum)Enum.Parse(typeof(Enums.ValueTypeEnum), XmlUtils.GetAttribute(gauge, "Meter2ValueType"));
                    frmGauge.Settings.AutoRange = bool.Parse(XmlUtils.GetAttribute(gauge, "AutoRange"));
                    frmGauge.Settings.CombineFunction = (FunctionEnum)Enum.Parse(typeof(FunctionEnum), XmlUtils.GetAttribute(gauge, "CombineFunction"));
                    frmGauge.Settings.CombineMeters = bool.Parse(XmlUtils.GetAttribute(gauge, "CombineMeters"));
                    frmGauge.Settings.MajorTick = int.Parse(XmlUtils.GetAttribute(gauge, "MajorTick"));
                    // MaxValue and MinValue fall back to 0, so a gauge missing both gets a
                    // zero-width range.
                    frmGauge.Settings.MaxValue = double.Parse(XmlUtils.GetAttribute(gauge, "MaxValue", "0"));
                    frmGauge.Settings.MinValue = double.Parse(XmlUtils.GetAttribute(gauge, "MinValue", "0"));
                    // Defaults for absent attributes are MinorTick 1, ShowMax and ShowMin false,
                    // and GraphType BAR_GRAPH.
                    frmGauge.Settings.MinorTick = int.Parse(XmlUtils.GetAttribute(gauge, "MinorTick", "1"));
                    frmGauge.Settings.ShowMax = bool.Parse(XmlUtils.GetAttribute(gauge, "ShowMax","false"));
                    frmGauge.Settings.ShowMin = bool.Parse(XmlUtils.GetAttribute(gauge, "ShowMin","false"));
                    frmGauge.Settings.Symbol = XmlUtils.GetAttribute(gauge, "Symbol");
                    frmGauge.Settings.GraphType = (GraphTypeEnum)Enum.Parse(typeof(GraphTypeEnum), XmlUtils.GetAttribute(gauge, "GraphType", GraphTypeEnum.BAR_GRAPH.ToString()));
                    // GetColor turns a missing or non-numeric attribute into null, so that colour
                    // stays unset.
                    frmGauge.Settings.IndicatorColor = GetColor(XmlUtils.GetAttribute(gauge, "IndicatorColor"));
                    frmGauge.Settings.BackgroundColor = GetColor(XmlUtils.GetAttribute(gauge, "BackgroundColor"));
                    frmGauge.Settings.AltBackgroundColor = GetColor(XmlUtils.GetAttribute(gauge, "AltBackgroundColor"));
                    frmGauge.Settings.SavePath = XmlUtils.GetAttribute(gauge, "SavePath","");
                    frmGauge.Settings.OverwriteStart = bool.Parse(XmlUtils.GetAttribute(gauge, "OverwriteStart", "false"));
                    frmGauge.Settings.AppendValues = bool.Parse(XmlUtils.GetAttribute(gauge, "AppendValues", "false"));
                    
                    //Reload the current values of the new settings.
                    frmGauge.Reload();
                    // The gauge is attached to the MDI parent and shown only after Reload, so it
                    // appears with the loaded settings already applied.
                    frmGauge.MdiParent = Global.Instance.MDIParent;
                    frmGauge.Show();
                }
            }
            return true;
        }

        /// <summary>
        /// Reverses the ToArgb integer that Save writes; for example, "-16777216" becomes opaque
        /// black. Empty or unparsable text gives null instead of throwing.
        /// </summary>
        static Color? GetColor(string value)
        {
            if (string.IsNullOrEmpty(value)) return null;
            int iValue;
            if (!int.TryParse(value, out iValue)) return null;
            return Color.FromArgb(iValue);
        }

        #endregion
    }
}
