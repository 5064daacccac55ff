/*
 * Keeps a static registry of Meter objects keyed by Meter.Key and raises added and deleted events
 * as meters enter and leave it. Setting Enabled starts or stops every registered meter and then
 * raises OnRunningChanged. Save writes each meter's connection and display settings as attributes
 * of Meter elements. Load clears the registry and rebuilds it from those elements, skipping any
 * entry that fails. The Test overloads build a temporary meter, take one reading and dispose it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

namespace Meters
{
    public static class MeterManager
    {
        public delegate void MeterAddedEvent(object sender, Meter m);
        public delegate void MeterDeletedEvent(object sender, Meter m);

        public static event MeterAddedEvent OnMeterAddedEvent;
        public static event MeterDeletedEvent OnMeterDeletedEvent;
        public static event EventHandler OnRunningChanged;

        /// <summary>
        /// Add, Delete, Update and Clear set this to true. Only the end of Load sets it back to
        /// false; Save leaves it unchanged.
        /// </summary>
        public static bool Changed { get; set; }

        private static readonly Dictionary<string, Meter> _meters = new Dictionary<string, Meter>();
        private static bool _IsOnline = false;

        /// <summary>
        /// Each set, even to the same value, runs Start or Stop on every meter; those methods
        /// return early when the meter is already in that state.
        /// </summary>
        public static bool Enabled
        {
            get
            {
                return _IsOnline;
            }
            set
            {
                _IsOnline = value;
                ToggleOnline();
            }
        }

        internal static DataReader.SupportedModel[] SupportedModels { get { return DataReader.SupportedModel.SupportedModels; } }

        #region Meter Handling

        /// <summary>
        /// A duplicate key throws before anything changes. The added event is raised with a null
        /// sender.
        /// </summary>
        public static void Add(Meter m)
        {
            if (_meters.ContainsKey(m.Key))
                throw new ApplicationException("This Key is already in use.");
            _meters.Add(m.Key, m);
            if (OnMeterAddedEvent != null) OnMeterAddedEvent(null, m);
            Changed = true;
        }

        /// <summary>
        /// Load uses this count as the USB index for the next meter with the same ids, so the first
        /// of two identical devices gets 0 and the second gets 1.
        /// </summary>
        public static int ExistingMeterCount(int VID, int PID)
        {
            return _meters.Values.Count(m => m.VID == VID && m.PID == PID);
        }

        /// <summary>
        /// Counts the meters with the same VID and PID that come before the given key when the
        /// dictionary is enumerated. For meters A, B, C with equal ids, C gives 2. An unknown key
        /// throws KeyNotFoundException.
        /// </summary>
        public static int ExistingUSBIndex(string key)
        {
            int count = 0;
            var m0 = _meters[key];
            foreach (var m in _meters.Values)
            {
                if (m.Key == key) break;
                if (m.VID == m0.VID && m.PID == m0.PID)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Stops the meter and removes it but does not dispose it, unlike Clear. The deleted event
        /// fires after the removal.
        /// </summary>
        public static void Delete(string Key)
        {
            if (!_meters.ContainsKey(Key))
                throw new ApplicationException("This Meter does not exist");
            Meter m = _meters[Key];
            m.Stop();
            _meters.Remove(Key);
            if (OnMeterDeletedEvent != null) OnMeterDeletedEvent(null, m);
            Changed = true;
        }

        /// <summary>
        /// The meter is already held by reference, so this only normalises ComPort for USB meters
        /// and marks the registry as changed.
        /// </summary>
        public static void Update(Meter m)
        {

            if (m.UseUSB) // if the meter has a VID set
            {
                m.ComPort = "USB";
            }
            Changed = true;
        }

        /// <summary>
        /// Every meter is stopped, announced as deleted and disposed. The dictionary is emptied
        /// only after the loop, because changing it during enumeration would throw.
        /// </summary>
        public static void Clear()
        {
            foreach (Meter m in _meters.Values)
            {
                if (m.IsRunning) m.Stop();
                if (OnMeterDeletedEvent != null) OnMeterDeletedEvent(null, m);
                m.Dispose();
            }
            _meters.Clear();
            Changed = true;
        }

        /// <summary>
        /// Any exception from Stop is swallowed so the remaining meters still stop. Meters are
        /// neither disposed nor removed, and Enabled is not changed.
        /// </summary>
        public static void Shutdown()
        {
            foreach (Meter m in _meters.Values)
            {
                try
                {
                    m.Stop();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns null instead of throwing for a null or unknown key.
        /// </summary>
        public static Meter Get(string Key)
        {
            if (Key == null) return null;
            if (!_meters.ContainsKey(Key)) return null;
            return _meters[Key];
        }

        public static Meter[] List()
        {
            ArrayList meters = new ArrayList();
            foreach (Meter m in _meters.Values)
                meters.Add(m);
            return (Meter[])meters.ToArray(typeof(Meter));
        }

        #endregion

        #region Save/Load Functions

        /// <summary>
        /// The returned element is created by a new XmlDocument and is not attached to it, so a
        /// caller adding it to another document has to import it first.
        /// </summary>
        public static XmlNode Save()
        {
            XmlDocument xDoc = new XmlDocument();
            XmlElement root = xDoc.CreateElement("Meters");
            foreach (Meter m in _meters.Values)
            {
                XmlElement meter = xDoc.CreateElement("Meter");
                meter.Attributes.Append(THCUtils.XmlUtils.CreateAttribute(xDoc, "Name", m.Name));
                meter.Attributes.Append(THCUtils.XmlUtils.CreateAttribute(xDoc, "Model", m.Model));
                meter.Attributes.Append(THCUtils.XmlUtils.CreateAttribute(xDoc, "Baud", m.Baud.ToString()));
                meter.Attributes.Append(THCUtils.XmlUtils.CreateAttribute(xDoc, "ComPort", m.ComPort));
                meter.Attributes.Append(THCUtils.XmlUtils.CreateAttribute(xDoc, "SmoothSamples", m.SmoothSamples.ToString()));
                meter.Attributes.Append(THCUtils.XmlUtils.CreateAttribute(xDoc, "Key", m.Key));
                meter.Attributes.Append(THCUtils.XmlUtils.CreateAttribute(xDoc, "SampleDelay", m.SampleDelay.ToString()));
                meter.Attributes.Append(THCUtils.XmlUtils.CreateAttribute(xDoc, "VID", m.VID));
                meter.Attributes.Append(THCUtils.XmlUtils.CreateAttribute(xDoc, "PID", m.PID));
                root.AppendChild(meter);
            }
            return root;
        }

        public static bool Load(XmlNode root)
        {
            Clear();
            bool result = true;
            // Selects only the direct children named Meter.
            XmlNodeList nodes = root.SelectNodes("Meter");
            if (nodes != null)
                if (nodes.Count > 0)
                {
                    foreach (XmlNode meter in nodes)
                    {
                        try
                        {
                            Meter m;
                            string svid = THCUtils.XmlUtils.GetAttribute(meter, "VID");
                            // A missing, empty or "0" VID means a serial meter. Otherwise the USB
                            // index is the count of matching meters added so far, computed before
                            // this meter is added.
                            if (!string.IsNullOrEmpty(svid) && svid != "0")
                            {
                                int vid = THCUtils.XmlUtils.GetAttribute<int>(meter, "VID");
                                int pid = THCUtils.XmlUtils.GetAttribute<int>(meter, "PID");
                                m = new Meter(THCUtils.XmlUtils.GetAttribute(meter, "Model"), vid, pid, THCUtils.XmlUtils.GetAttribute(meter, "Name"), ExistingMeterCount(vid, pid));
                            }
                            else
                            {

                                m = new Meter(THCUtils.XmlUtils.GetAttribute(meter, "Model"),
                                                      THCUtils.XmlUtils.GetAttribute(meter, "ComPort"),
                                                      int.Parse(THCUtils.XmlUtils.GetAttribute(meter, "Baud")),
                                                      THCUtils.XmlUtils.GetAttribute(meter, "Name"));
                            }
                            // load up previous UI settings
                            m.SmoothSamples = int.Parse(THCUtils.XmlUtils.GetAttribute(meter, "SmoothSamples", "1"));
                            // Applying the key before Add stores the meter under its saved key.
                            m.UpdateKey(THCUtils.XmlUtils.GetAttribute(meter, "Key"));
                            m.SampleDelay = int.Parse(THCUtils.XmlUtils.GetAttribute(meter, "SampleDelay", "0"));
                            Add(m);
                        }
                        catch (Exception)
                        {
                            // A failing entry, such as a bad number, a duplicate key or a driver
                            // that cannot be created, is skipped; the others still load and the
                            // result becomes false.
                            result = false;
                        }
                    }
                }
            // Clear set Changed to true, so it is reset here to mark the loaded set as unmodified.
            Changed = false;
            return result;
        }

        #endregion

        /// <summary>
        /// Uses the new value of _IsOnline, set by Enabled just before this call.
        /// </summary>
        private static void ToggleOnline()
        {
            foreach (Meter m in _meters.Values)
                if (_IsOnline) m.Start();
                else m.Stop();
            if (OnRunningChanged != null) OnRunningChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Checks the argument against meter keys, so it returns true when a meter's Key equals it.
        /// </summary>
        public static bool HasName(string Name)
        {
            return _meters.ContainsKey(Name);
        }

        /// <summary>
        /// Returns the formatted reading, or an empty string if the driver's test fails. The meter
        /// is never added to the registry.
        /// </summary>
        public static string Test(string Model, string ComPort, int Baud)
        {
            Meter m = new Meter(Model, ComPort, Baud, "");
            string s = m.Test();
            m.Dispose();
            return s;
        }

        public static string Test(string Model, int VID, int PID, int UsbIndex)
        {
            Meter m = new Meter(Model, VID, PID, "", UsbIndex);
            string s = m.Test();
            m.Dispose();
            return s;
        }
    }
}
