/*
 * Stands in for a real meter without opening any port. The constructor shows a debug form that
 * keeps a reference back to this reader, and parsing is handed to an ES51964 instance whose
 * results are copied onto this object. Open and Close only toggle the running flag that the base
 * class checks before raising data and update events.
 */
using System;
using THCUtils;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using Utils;

namespace DataReader {
    class DebugReader : DMMBase {

        public DebugReader() {
            _form = new frmDebugReader();
            if (Global.Instance.MDIParent != null)
                _form.MdiParent = Global.Instance.MDIParent;
            _form.DebugMeter = this;
            _form.Show();
			Level = LevelEnum.Normal;
			Key = THCUtils.Common.GenerateKey(10);


			// Used only as a parser by UpdateValue; it is never opened here, so its port name and
			// speed play no part.
			_testMeter = new ES51964("COM1", 2400);
		}

        private frmDebugReader _form;
		private DMMBase _testMeter;

		protected override void _Cleanup() {
			if (_form != null && !_form.IsDisposed) {
				// Unload must run on the form's thread, so a call from another thread re-invokes
				// this method there and then returns.
				if (_form.InvokeRequired) {
					_form.Invoke(new MethodInvoker(this._Cleanup));
					return;
				}
				_form.Unload();
			}
            _form = null;
        }

        internal override void UpdateValue(string Buffer) {
			_testMeter.UpdateValue(Buffer);
			this.Value = this._testMeter.Value;
			this.RawValue = this._testMeter.RawValue;
			this.Multiplier = _testMeter.Multiplier;
			this.Name = _testMeter.Name;
			this.IsHold = _testMeter.IsHold;
			this.IsBatteryWarn = _testMeter.IsBatteryWarn;
			this.IsRelativeMode = _testMeter.IsRelativeMode;
			this.Mode = _testMeter.Mode;
			this.FreqMode = _testMeter.FreqMode;
			this.VoltageType = _testMeter.VoltageType;
			this.RangeMode = _testMeter.RangeMode;
			this.Level = _testMeter.Level;
			this.Peak = _testMeter.Peak;
			this.TempMode = _testMeter.TempMode;
		}
		protected override void _OpenPort() {

		}
		protected override void InitPort() {
		}
		public override void Open() {
			_isRunning = true;
  		}
		public override void Close() {
			_isRunning = false;
		}
		/// <summary>
		/// Only the form is cleaned up, because there is no port to close.
		/// </summary>
		public override void Dispose() {
			_Cleanup();
		}

		internal static readonly SupportedModel[] SupportedModels = new SupportedModel[] {
			new SupportedModel {
				IsSerialPort = true,
				IsUSB = true,
				Model = "Debug Reader",
				DefaultSerialSpeed = 19200,
				Series = "DebugReader"
			}
		};
    }
}
