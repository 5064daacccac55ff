namespace DataReader
{
    #region Enums
    /// <summary>
    /// The states that the decoders read from a frame. ModeEnum's first member, NA, is its default
    /// value and stands for no reading yet, so it stays first.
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
