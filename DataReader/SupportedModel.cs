/*
 * Describes each meter model the readers support and maps a model name to a reader object.
 * SupportedModels gathers each driver class's own static list into one sorted array with the
 * virtual meter at the end. GetModelInfo looks a name up in that array by exact match. The two
 * GetMeter overloads build a USB or serial reader by testing the driver lists in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataReader
{
    public class SupportedModel
    {
        #region Properties
        public bool IsSerialPort { get; set; }

        public bool IsUSB { get; set; }

        public string Model { get; set; }

        /// <summary>
        /// Baud rate for the serial connection; it stays 0 for entries that do not set it.
        /// </summary>
        public int DefaultSerialSpeed { get; set; }

        public string Series { get; set; }

        /// <summary>
        /// Victor's entry lists 4676, which is 0x1244, the vendor id that Victor.Decode checks
        /// before descrambling.
        /// </summary>
        public int USBVID { get; set; }

        public int USBPID { get; set; }

        public bool Hidden { get; set; }
        #endregion

        /// <summary>
        /// Returns "Model (Series)", or just Model when Series is null or empty; the ES51922 entry,
        /// for example, ends in " (ES51922)".
        /// </summary>
        public override string ToString()
        {
            if (String.IsNullOrEmpty(Series))
                return Model;
            return string.Format("{0} ({1})", Model, Series);
        }

        /// <summary>
        /// Builds a new array on every read. The driver lists are merged and sorted by Model with
        /// string.CompareTo, which is culture-sensitive. Virtual's entry is added after the sort,
        /// so it always comes last.
        /// </summary>
        public static SupportedModel[] SupportedModels
        {
            get
            {
                List<SupportedModel> temp = new List<SupportedModel>();
                temp.AddRange(ES51922.SupportedModels);
                temp.AddRange(ES51960.SupportedModels);
                temp.AddRange(ES51962.SupportedModels);
                temp.AddRange(ES51964.SupportedModels);
                temp.AddRange(ES51968.SupportedModels);
                temp.AddRange(ES51978.SupportedModels);
                temp.AddRange(ES51986.SupportedModels);
                temp.AddRange(FS9922DMM4.SupportedModels);
                temp.AddRange(Victor.SupportedModels);
                temp.AddRange(FS9721LP3.SupportedModels);
                temp.Sort((a, b) => a.Model.CompareTo(b.Model));
                temp.AddRange(Virtual.SupportedModels);
                return temp.ToArray();
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on Model; returns null when no entry matches.
        /// </summary>
        public static SupportedModel GetModelInfo(string Model)
        {
            return SupportedModels.FirstOrDefault(a => a.Model.Equals(Model));
        }

        /// <summary>
        /// Returns a USB reader. The lists are tried in this order, and the first one with an entry
        /// whose Model contains the given name wins, so a partial name picks the earliest class. An
        /// empty name matches ES51922, and a null one makes Contains throw ArgumentNullException.
        /// DebugReader is matched here even though SupportedModels does not include it.
        /// </summary>
        public static DMMBase GetMeter(string Model, int VID, int PID, int UsbIndex = 0)
        {
            if (ES51922.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new ES51922(VID, PID, UsbIndex);
            if (FS9922DMM4.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new FS9922DMM4(VID, PID, UsbIndex);
            if (Victor.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new Victor(VID, PID, UsbIndex);
            if (DebugReader.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new DebugReader();
            // A name that no list contains ends in this ApplicationException.
            throw new ApplicationException("Uknown Model Name");
        }

        /// <summary>
        /// Serial counterpart of the overload above, with the same first-match order. Victor is not
        /// tried here, and Virtual and DebugReader are built without the port or baud.
        /// </summary>
        public static DMMBase GetMeter(string Model, string ComPort, int Baud)
        {
            if (ES51922.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new ES51922(ComPort, Baud);
            if (ES51960.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new ES51960(ComPort, Baud);
            if (ES51962.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new ES51962(ComPort, Baud);
            if (ES51964.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new ES51964(ComPort, Baud);
            if (ES51968.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new ES51968(ComPort, Baud);
            if (ES51978.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new ES51978(ComPort, Baud);
            if (ES51986.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new ES51986(ComPort, Baud);
            if (FS9922DMM4.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new FS9922DMM4(ComPort, Baud);
            if (FS9721LP3.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new FS9721LP3(ComPort, Baud);
            if (Virtual.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new Virtual();
            if (DebugReader.SupportedModels.FirstOrDefault(p => p.Model.Contains(Model)) != null)
                return new DebugReader();
            throw new ApplicationException("Uknown Model Name");
        }
    }
}
