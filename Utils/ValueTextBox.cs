using System;
using System.Globalization;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// A TextBox that holds a number: Value is null while the text is empty or not a number, and
    /// OnValueChanged is raised whenever Value is set or the typed number changes.
    /// </summary>
    public class ValueTextBox : TextBox
    {
        public delegate void ValueChanged(object sender);

        public event ValueChanged OnValueChanged;

        private double? _value;
        private bool _settingText;

        public double? Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _settingText = true;
                Text = value.HasValue ? value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
                _settingText = false;
                RaiseValueChanged();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (_settingText) return;
            double parsed;
            double? newValue = double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out parsed) ? parsed : (double?)null;
            if (newValue == _value) return;
            _value = newValue;
            RaiseValueChanged();
        }

        private void RaiseValueChanged()
        {
            var function = OnValueChanged;
            if (function != null) function(this);
        }
    }
}
