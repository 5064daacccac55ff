/*
 * Charts incoming gauge values over time. Every accepted value is appended to _values, the full
 * history since the last reset. While Live Feed is checked, it is also appended to _showValues, a
 * window of at most MAX_ROWS rows that chart1 is bound to. Unchecking Live Feed freezes the
 * window, and the trackbar then slides it through the history. Reset sets both tables to null, so
 * the next value rebuilds the tables, the series and the chart area from Settings through
 * Initalize.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace Gauges {
  public partial class frmGraph : Gauge {

    #region Properties
    
    public override GaugeTypeEnum Type {
      get { return GaugeTypeEnum.GRAPH; }
    }
    #endregion

    /// <summary>
    /// Size of the displayed window, in rows.
    /// </summary>
    private const int MAX_ROWS = 50;
    /// <summary>
    /// Full history of accepted values, in arrival order; the window copies rows out of it by
    /// position.
    /// </summary>
    private DataTable _values = NewValueData();
    /// <summary>
    /// Rows currently bound to chart1; it is refilled in place so the binding set in Initalize
    /// stays valid.
    /// </summary>
    private DataTable _showValues = NewValueData();
    private double? _minValue = null;
    private double? _maxValue = null;

    #region Constructor

    public frmGraph() {
      InitializeComponent();
    }
    #endregion

    #region Exposed Methods
    
    public override void ResetMin() {}
    public override void ResetMax() {}
    #endregion

    #region Gauge Member Overides

    /// <summary>
    /// Runs on the UI thread, re-invoking itself if needed, then appends the value and rebinds the
    /// chart so it redraws.
    /// </summary>
    protected override void GaugeValue(string DisplayValue) {
      // don't do anything if there are no values or the value is the max or min allowd for the meter
      if (!Value.HasValue || Value.Value == Double.MaxValue || Value.Value == Double.MinValue) return;

      // Control can be called on any thread, we need to do this...
      if (InvokeRequired) {
        Invoke(new MethodInvoker(() => GaugeValue(DisplayValue)));
        return;
      }

      // AddData creates the tables and series itself on the first value after a reset.
      AddData();

      // Update Chart
      chart1.DataBind();
    }

    protected override void GaugeText(string Text) {
      // doesn't do anything, doesn't have anywhere to show text
    }
    #endregion

    #region Control Member Overides

    protected override void ReloadSettings() {
      Reset();
    }

    /// <summary>
    /// Clearing the series and nulling the tables leaves an empty chart until the next value.
    /// UpdateShowValues and the Live Feed handler do nothing while the tables are null.
    /// </summary>
    protected override void Reset() {
      // Control can be called on any thread, we need to do this...
      if (InvokeRequired) {
        Invoke(new MethodInvoker(() => Reset()));
        return;
      }

      chart1.Series.Clear();
      _showValues = null;
      _values     = null;
      _minValue = null;
      _maxValue = null;
    }
    #endregion

    #region Controls Events

    private void btnOptions_Click(object sender, EventArgs e) {
      ShowOptions();
    }
    #endregion

    #region Add Data
    /// <summary>
    /// Lazily initializes after a reset, tracks the lowest and highest value seen, and records the
    /// value in the history. It extends the visible window only when Live Feed is on.
    /// </summary>
    private void AddData() {
      if (_values == null) Initalize();

      if (!Value.HasValue) return;

      // update the max and min
      if (_minValue == null || Value < _minValue)
        _minValue = Value;

      if (_maxValue == null || Value > _maxValue)
        _maxValue = Value;

      // make the change mutally exclusive
      lock (_values) {
        // Idx is one-based: the first row of an empty history gets 1.
        DataRow dataRow = _values.NewRow();
        dataRow["Idx"]    = _values.Rows.Count + 1;
        dataRow["Stamp"]  = DateTime.Now;
        dataRow["Value"]  = Value.Value;
        _values.Rows.Add(dataRow);
        _values.AcceptChanges();
      }

      // With Live Feed off, the chart keeps showing the browsed window while the history keeps
      // growing.
      if (!chkLiveFeed.Checked) return;

      lock (_showValues) {
        DataRow dataRow   = _showValues.NewRow();
        dataRow["Idx"]    = _values.Rows.Count + 1;
        dataRow["Stamp"]  = DateTime.Now;
        dataRow["Value"]  = Value.Value;
        _showValues.Rows.Add(dataRow);
        _showValues.AcceptChanges();

        // Keeps the window at MAX_ROWS: the 51st row pushes out the oldest, so the chart scrolls.
        if (_showValues.Rows.Count > MAX_ROWS)
          _showValues.Rows.RemoveAt(0);
      }

      // Initalize disables Live Feed, so history browsing becomes possible only once a full window
      // of values exists.
      if (_showValues.Rows.Count == MAX_ROWS)
        chkLiveFeed.Enabled = true;
    }

    /// <summary>
    /// Both tables share this schema, which lets rows be copied column by column between them.
    /// </summary>
    private static DataTable NewValueData() {
      return new DataTable {
        Columns = {
          { "Idx", typeof(Int32) },
          { "Stamp", typeof(DateTime) },
          { "Value", typeof(double) }
        }
      };
    }


    /// <summary>
    /// Builds fresh tables and a single-series chart from the current Settings, then binds the
    /// chart to the window table.
    /// </summary>
    private void Initalize() {
      // Control can be called on any thread, we need to do this...
      if (InvokeRequired) {
        Invoke(new MethodInvoker(() => Initalize()));
        return;
      }

      _values = NewValueData();
      _showValues = NewValueData();
      chart1.Series.Clear();
      chart1.ChartAreas.Clear();
      chkLiveFeed.Enabled = false;
      chkLiveFeed.Checked = true;

      // create a new series
      var series = new System.Windows.Forms.DataVisualization.Charting.Series {
        XValueMember = "Stamp", // this is the data column that will be used for the X axis
        XValueType   = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime,
        YValueMembers = "Value", // this is the data column that will be used for the Y axis
        IsValueShownAsLabel = true,
        LabelFormat = "{0:N4}" + (Settings.CombineMeters ? Settings.Symbol : Utils.Helper.GetModeSymbol(_meter1.Mode.ToString(), "")),
      };

      // Any other GraphType keeps the series' default chart type.
      switch (Settings.GraphType) {
        case GraphTypeEnum.BAR_GRAPH:
          series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
          break;
        case GraphTypeEnum.LINE_GRAPH:
          series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
          break;
        case GraphTypeEnum.AREA_GRAPH:
          series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
          break;
        case GraphTypeEnum.SPLINE_GRAPH:
          series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
          break;
      }
           
      // add a chart area and configure criteria
      chart1.ChartAreas.Add(new System.Windows.Forms.DataVisualization.Charting.ChartArea());
      // The X axis shows each point's timestamp and the Y axis shows four decimals, matching the
      // point labels.
      chart1.ChartAreas[0].AxisX.LabelStyle.Format = "hh:mm:ss";
      chart1.ChartAreas[0].AxisY.LabelStyle.Format = "N4";

      if (Settings.BackgroundColor != null)
        chart1.ChartAreas[0].BackColor = Settings.BackgroundColor.Value;

      if (Settings.AltBackgroundColor != null) {
        // The minor grid uses the same color at half brightness, alpha kept; for example
        // (255,200,100,50) becomes (255,100,50,25). Axes 0 and 1 are the X and Y axes.
        var c = (Color)Settings.AltBackgroundColor;
        var minorColor = Color.FromArgb(c.A, c.R/2, c.G/2, c.B/2); 
        chart1.ChartAreas[0].Axes[0].MajorGrid.LineColor = (Color)Settings.AltBackgroundColor;
        chart1.ChartAreas[0].Axes[0].MinorGrid.LineColor = minorColor; 
        chart1.ChartAreas[0].Axes[1].MajorGrid.LineColor = (Color)Settings.AltBackgroundColor;
        chart1.ChartAreas[0].Axes[1].MinorGrid.LineColor = minorColor;
      }

      if (Settings.IndicatorColor != null) {
        series.Color = (Color)Settings.IndicatorColor;
        series.MarkerColor = (Color)Settings.IndicatorColor;
      }

      // Without auto range, the Y axis is fixed to whichever configured bounds are set.
      if (!Settings.AutoRange) {
        if (Settings.MaxValue != null)
          chart1.ChartAreas[0].AxisY.Maximum = Settings.MaxValue.Value;
        if (Settings.MinValue != null)
          chart1.ChartAreas[0].AxisY.Minimum = Settings.MinValue.Value;
      }

      // add series and bind data
      chart1.Series.Add(series);
      chart1.DataSource = _showValues;
      chart1.DataBind();
    }


    private void btnReset_Click(object sender, EventArgs e) {
      Reset();
    }
    #endregion

    private void tbProgress_Scroll(object sender, EventArgs e) {
      if (!chkLiveFeed.Checked)
        UpdateShowValues();
    }

    /// <summary>
    /// Maps the trackbar position onto a start row in the history and copies up to MAX_ROWS rows
    /// from there. For example, with 250 rows and the trackbar at 40 of 100: maxRow is 200 and the
    /// offset is 80, so rows 80 to 129 are shown. At 100 the window shows the last 50 rows, and at
    /// 0 it shows the first 50.
    /// </summary>
    private void UpdateShowValues() {

      if (_values == null || _showValues == null) return;

      var offsetRow = 0;
     
      if (tbProgress.Value != 0) {
        int maxRow;
        // With MAX_ROWS or fewer rows there is nothing to scroll, so the offset stays 0.
        lock (_values) 
          maxRow = (_values.Rows.Count > MAX_ROWS) ? _values.Rows.Count - MAX_ROWS : 0;

        var percent = (double)tbProgress.Value / tbProgress.Maximum;
        offsetRow = (int)(maxRow * percent);
      }

      // make the values mutally exclusive
      lock (_values) {
        lock (_showValues) {
          _showValues.Rows.Clear();
          for (var j = offsetRow; j < offsetRow + MAX_ROWS; j++) {
            // Stops early when the history is shorter than a full window.
            if (j >= _values.Rows.Count) break;
            var newRow = _showValues.NewRow();
            newRow["Value"] = _values.Rows[j]["Value"];
            newRow["Stamp"] = _values.Rows[j]["Stamp"];
            newRow["Idx"] = _values.Rows[j]["Idx"];
            _showValues.Rows.Add(newRow);
          }
          _showValues.AcceptChanges();
        }
      }
      chart1.DataBind();
    }

    /// <summary>
    /// Unchecking freezes the chart at the trackbar position. Checking refills the window with the
    /// newest MAX_ROWS rows, so live updates resume from the current end of the history. For
    /// example, with 30 rows startRow is 0 and the loop stops after 30 rows.
    /// </summary>
    private void chkLiveFeed_CheckedChanged(object sender, EventArgs e) {
      if (!chkLiveFeed.Checked)
        UpdateShowValues();
      else {
        if (_values == null || _showValues == null) return;

        // make the values mutally exclusive
        lock (_values) {
          lock (_showValues) {
            _showValues.Rows.Clear();
            var startRow = 0;
            if (_values.Rows.Count > MAX_ROWS)
              startRow = _values.Rows.Count - MAX_ROWS;
            for (var j = startRow; j < (startRow + MAX_ROWS); j++) {
              if (j >= _values.Rows.Count) break;
              var newRow = _showValues.NewRow();
              newRow["Value"] = _values.Rows[j]["Value"];
              newRow["Stamp"] = _values.Rows[j]["Stamp"];
              newRow["Idx"] = _values.Rows[j]["Idx"];
              _showValues.Rows.Add(newRow);
            }
            _showValues.AcceptChanges();
          }
        }
        chart1.DataBind();
      }
    }

    private void frmGraph_Load(object sender, EventArgs e) {
      toolTip1.SetToolTip(this.chkLiveFeed, string.Format("Show Last {0} Live Values", MAX_ROWS));
    }

    /// <summary>
    /// Closing is handled by the shared gauge logic.
    /// </summary>
    private void frmGraph_FormClosing(object sender, FormClosingEventArgs e) {
      Gauge_FormClosing(sender, e);
    }
  }
}
