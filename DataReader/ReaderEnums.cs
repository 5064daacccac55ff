namespace DataReader
{
    #region Enums
    /// <summary>
    /// The integer order is used by casts in the decoders (0 is Auto, Duty, and so on), so do not
    /// reorder these enums.
    /// </summary>
    public enum RangeModeEnum { Auto, Manual };
    public enum VoltageTypeEnum { AC, DC };
    public enum FreqModeEnum { Duty, Frequency }
    public enum ModeEnum { NA, Voltage, Current, Resistance, Diode, Frequency, Capacitance, Inductance, Continuity, Temperature, hFE, RPM }
    public enum LevelEnum { OL, Normal, UL }
    public enum PeakEnum { Max, Min }
    public enum TempModeEnum { Celcius, Fahrenheit }
    #endregion
}
