/*
 * Draws a round dial for the gauge's current Value on picDial and keeps the lowest and highest
 * values seen since the last reset. GaugeValue runs on the UI thread, updates _min and _max from
 * Value, and asks for a repaint. picDial_Paint gets the range from GetRange, then uses OnDial to
 * turn each value into a point on the arc for the ticks, labels, min/max marks and needle. Reset
 * and ResetMin/ResetMax clear this state and repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Gauges
{
	/// <summary>
	/// A dial from MinValue to MaxValue (or the range seen so far with AutoRange), with major and
	/// minor tick marks, a needle at Value and, when asked, marks at the lowest and highest values.
	/// </summary>
	public partial class frmAnalogGauge : Gauge
	{
		#region Properties
		public override GaugeTypeEnum Type
		{
			get { return GaugeTypeEnum.ANALOG; }
		}

		/// <summary>Lowest value shown since the last reset; null once cleared.</summary>
		internal double? MinMark { get { return _min; } }

		/// <summary>Highest value shown since the last reset; null once cleared.</summary>
		internal double? MaxMark { get { return _max; } }
		#endregion

		/// <summary>The dial sweeps 270 degrees, starting at the lower left.</summary>
		private const float START_ANGLE = 135f;
		/// <summary>
		/// In screen degrees, measured clockwise from the positive x axis: a fraction of 0 maps to
		/// 135°, and 1 maps to 405°, which is 45° at the lower right.
		/// </summary>
		private const float SWEEP_ANGLE = 270f;

		private double? _min;
		private double? _max;
		private string _displayValue = string.Empty;
		private string _text = string.Empty;

		#region Constructor
		public frmAnalogGauge()
		{
			InitializeComponent();
		}
		#endregion

		#region Exposed Methods
		public override void ResetMin()
		{
			_min = null;
			picDial.Invalidate();
		}

		public override void ResetMax()
		{
			_max = null;
			picDial.Invalidate();
		}
		#endregion

		#region Gauge Member Overides
		protected override void GaugeValue(string DisplayValue)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() => GaugeValue(DisplayValue)));
				return;
			}
			_displayValue = DisplayValue;
			if (Value.HasValue)
			{
				// The first value after a reset sets both marks, because they start as null.
				if (_min == null || Value < _min) _min = Value;
				if (_max == null || Value > _max) _max = Value;
			}
			picDial.Invalidate();
		}

		protected override void GaugeText(string Text)
		{
			_text = Text;
			picDial.Invalidate();
		}

		protected override void ReloadSettings()
		{
			Reset();
		}

		protected override void Reset()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(Reset));
				return;
			}
			// Value is cleared as well as the marks, so the needle is hidden until the next value
			// arrives.
			Value = null;
			_min = null;
			_max = null;
			_displayValue = string.Empty;
			picDial.Invalidate();
		}
		#endregion

		#region Drawing
		/// <summary>
		/// The dial's range: the settings' bounds, or with AutoRange (or a bound missing) the values
		/// seen so far, widened to include zero.
		/// </summary>
		private void GetRange(out double low, out double high)
		{
			if (!Settings.AutoRange && Settings.MinValue.HasValue && Settings.MaxValue.HasValue)
			{
				low = Settings.MinValue.Value;
				high = Settings.MaxValue.Value;
			}
			else
			{
				// With values seen from 3 to 8, the range is 0..8. With no values yet, it is 0..0,
				// which the next line widens.
				low = Math.Min(0, _min ?? 0);
				high = Math.Max(0, _max ?? 0);
			}
			// Keeps high above low so the division in OnDial never divides by zero. For example,
			// 5..5 becomes 5..6.
			if (high <= low) high = low + 1;
		}

		private PointF OnDial(PointF centre, float radius, double value, double low, double high)
		{
			// Values outside the range are clamped to the ends of the arc. For example, with 0..8
			// and value 2, fraction = 0.25 and angle = 135 + 67.5 = 202.5°.
			double fraction = Math.Max(0, Math.Min(1, (value - low) / (high - low)));
			double angle = (START_ANGLE + SWEEP_ANGLE * fraction) * Math.PI / 180.0;
			return new PointF(centre.X + (float)(radius * Math.Cos(angle)), centre.Y + (float)(radius * Math.Sin(angle)));
		}

		private void picDial_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// Leaves a 10-pixel margin around the dial, but never lets the radius drop below 10.
			float radius = Math.Max(10, Math.Min(picDial.Width, picDial.Height) / 2f - 10);
			PointF centre = new PointF(picDial.Width / 2f, picDial.Height / 2f);
			Color face = Settings.BackgroundColor ?? Color.White;
			Color marks = Settings.AltBackgroundColor ?? Color.Black;
			Color needle = Settings.IndicatorColor ?? Color.Red;
			double low, high;
			GetRange(out low, out high);

			using (var brush = new SolidBrush(face))
				g.FillEllipse(brush, centre.X - radius, centre.Y - radius, radius * 2, radius * 2);
			using (var pen = new Pen(marks, 2))
			{
				g.DrawArc(pen, centre.X - radius, centre.Y - radius, radius * 2, radius * 2, START_ANGLE, SWEEP_ANGLE);
				int major = Math.Max(0, Settings.MajorTick);
				int minor = Math.Max(1, Settings.MinorTick);
				// With major 4 and minor 5, i runs 0..20, and i = 0, 5, 10, 15, 20 are the
				// labelled major ticks. If major is 0, no ticks are drawn.
				for (int i = 0; i <= major * minor && major > 0; i++)
				{
					double value = low + (high - low) * i / (major * minor);
					bool isMajor = i % minor == 0;
					g.DrawLine(pen, OnDial(centre, radius, value, low, high), OnDial(centre, radius * (isMajor ? 0.85f : 0.92f), value, low, high));
					if (isMajor)
					{
						PointF at = OnDial(centre, radius * 0.7f, value, low, high);
						string label = value.ToString("G3");
						SizeF size = g.MeasureString(label, Font);
						using (var textBrush = new SolidBrush(marks))
							g.DrawString(label, Font, textBrush, at.X - size.Width / 2, at.Y - size.Height / 2);
					}
				}
			}
			// The min/max marks are drawn before the needle, so the needle stays on top.
			using (var pen = new Pen(Color.Blue, 3))
			{
				if (Settings.ShowMin && _min.HasValue)
					g.DrawLine(pen, OnDial(centre, radius, _min.Value, low, high), OnDial(centre, radius * 0.8f, _min.Value, low, high));
				if (Settings.ShowMax && _max.HasValue)
					g.DrawLine(pen, OnDial(centre, radius, _max.Value, low, high), OnDial(centre, radius * 0.8f, _max.Value, low, high));
			}
			if (Value.HasValue)
				using (var pen = new Pen(needle, 3))
					g.DrawLine(pen, centre, OnDial(centre, radius * 0.9f, Value.Value, low, high));
			using (var textBrush = new SolidBrush(marks))
			{
				SizeF size = g.MeasureString(_text, Font);
				// The caption sits below the centre, and the display value goes one text line
				// under it.
				g.DrawString(_text, Font, textBrush, centre.X - size.Width / 2, centre.Y + radius * 0.3f);
				size = g.MeasureString(_displayValue, Font);
				g.DrawString(_displayValue, Font, textBrush, centre.X - size.Width / 2, centre.Y + radius * 0.3f + size.Height);
			}
		}

		private void picDial_Resize(object sender, EventArgs e)
		{
			// Every size and position in the drawing is computed from picDial's current size, so a
			// resize needs a full repaint.
			picDial.Invalidate();
		}
		#endregion
	}
}
