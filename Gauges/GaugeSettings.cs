/*
 * Holds one gauge's settings as plain get/set properties, along with enums whose Description
 * attributes give each choice a display name. A new instance keeps the language defaults: nulls,
 * false, zero and the first member of each enum.
 */
using System.IO;
using static Utils.Enums;
using System.Drawing;

namespace Gauges
{
	public class GaugeSettings
	{
		public string Meter1Key
		{
			get;
			set;
		}

		public string Meter2Key
		{
			get;
			set;
		}

		public ValueTypeEnum Meter1ValueType
		{
			get;
			set;
		}

		public ValueTypeEnum Meter2ValueType
		{
			get;
			set;
		}

		public FunctionEnum CombineFunction
		{
			get;
			set;
		}

		public bool CombineMeters
		{
			get;
			set;
		}

		public bool AutoRange
		{
			get;
			set;
		}

		/// <summary>
		/// Both bounds are nullable and start as null, so null means the bound has not been set.
		/// </summary>
		public double? MinValue
		{
			get;
			set;
		}

		public double? MaxValue
		{
			get;
			set;
		}

		public bool ShowMin
		{
			get;
			set;
		}

		public bool ShowMax
		{
			get;
			set;
		}

		public int MajorTick
		{
			get;
			set;
		}

		public int MinorTick
		{
			get;
			set;
		}

		public string Symbol
		{
			get;
			set;
		}

		public GraphTypeEnum GraphType
		{
			get;
			set;
		}

		/// <summary>
		/// Null means no colour has been chosen, which is different from any actual colour.
		/// </summary>
		public Color? BackgroundColor
		{
			get;
			set;
		}

		public Color? AltBackgroundColor
		{
			get;
			set;
		}

		public Color? IndicatorColor
		{
			get;
			set;
		}

		public string SavePath
		{
			get;
			set;
		}

		public bool OverwriteStart
		{
			get;
			set;
		}

		public bool AppendValues
		{
			get;
			set;
		}
	}

	/// <summary>
	/// For Combining tags/meters
	/// </summary>
	public enum FunctionEnum
	{
		/// <summary>
		/// The underlying values follow declaration order from 0, so ADD is 0 and DIVIDE is 3.
		/// Reordering the members changes the numbers that stored values map to.
		/// </summary>
		[System.ComponentModel.Description("Add")]ADD,
		[System.ComponentModel.Description("Subtract")]SUBTRACT,
		[System.ComponentModel.Description("Multiply")]MULTIPLY,
		[System.ComponentModel.Description("Divide")]DIVIDE
	}

	/// <summary>
	/// Gauge types
	/// </summary>
	public enum GaugeTypeEnum
	{
		/// <summary>
		/// ANALOG is 0, so an unset GaugeTypeEnum reads as ANALOG.
		/// </summary>
		[System.ComponentModel.Description("Analog")]ANALOG,
		[System.ComponentModel.Description("Digital")]DIGITAL,
		/// <summary>
		/// GaugeManager.GetGauge returns null for SCALE, the same as for an unknown value.
		/// </summary>
		[System.ComponentModel.Description("Scale")]SCALE,
		[System.ComponentModel.Description("Graph")]GRAPH,
		[System.ComponentModel.Description("File Writer")]FILE
	}

	/// <summary>
	/// Graph Types
	/// </summary>
	public enum GraphTypeEnum
	{
		/// <summary>
		/// LINE_GRAPH is 0, so it is the GraphType of a new GaugeSettings.
		/// </summary>
		[System.ComponentModel.Description("Line")]LINE_GRAPH,
		[System.ComponentModel.Description("Bar")]BAR_GRAPH,
		[System.ComponentModel.Description("Area")]AREA_GRAPH,
		[System.ComponentModel.Description("Spline")]SPLINE_GRAPH
	}
}
