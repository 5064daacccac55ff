/*
 * Simulates a meter with a window and a background thread instead of hardware. Open starts a
 * worker that repeatedly produces a value, waits 500 through Common.Sleep and raises the update
 * event; it also shows the window or rebuilds it. Close stops the worker by clearing _isRunning
 * and waiting for _inLoop to drop. Values are drawn between Min and Max only while IsRandom is
 * set; otherwise the current Value is republished. The window points back to this meter through
 * VirtualMeter.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Utils;
using THCUtils;

namespace DataReader
{
    class Virtual : DMMBase
    {
        internal static readonly SupportedModel[] SupportedModels = { 
			new SupportedModel{
				Model = "Virtual"
			}
		};

        private frmVirtual _form;
        private Thread _worker;
        /// <summary>
        /// Bounds passed to Common.NextDouble while IsRandom is set.
        /// </summary>
        public double Min { get; set; }
        public double Max { get; set; }
        public Boolean IsRandom { get; set; }
        private readonly Random _random = new Random();

        /// <summary>
        /// The window is created and shown at construction, before Open. Level starts as Normal,
        /// and Key comes from Common.GenerateKey(10).
        /// </summary>
        public Virtual()
            : base()
        {
            _form = new frmVirtual();
            _form.VirtualMeter = this;
            if (Global.Instance.MDIParent != null)
                _form.MdiParent = Global.Instance.MDIParent;
            _form.Show();
            base.Level = LevelEnum.Normal;
            base.Key = Common.GenerateKey(10);
        }

        /// <summary>
        /// Called off the UI thread, the method re-runs itself through Invoke and returns, so
        /// Unload and the null assignment happen on the window's thread.
        /// </summary>
        protected override void _Cleanup()
        {
            if (_form != null && !_form.IsDisposed)
            {
                if (_form.InvokeRequired)
                {
                    _form.Invoke(new MethodInvoker(_Cleanup));
                    return;
                }
                _form.Unload();
            }
            _form = null;
        }

        /// <summary>
        /// Needs _form to be set; the caption shows online while the worker runs.
        /// </summary>
        public override void SetName(string Name)
        {
            base.SetName(Name);
            _form.Text = String.Format("Virtual Meter: {0} ({1})", Name, _isRunning ? "online" : "offline");
        }

        public override bool Test()
        {
            NewValue();
            return true;
        }

        public override void Open()
        {
            if (_isRunning) return;
            // Set before the thread starts, so a Close right after Open still waits for the new
            // worker to leave its loop.
            _inLoop = true;
            _isRunning = true;
            _worker = new Thread(GenerateData);
            _worker.Start();
            // The window may have been closed or cleaned up, so it is rebuilt before use.
            if (_form == null || _form.IsDisposed)
            {
                _form = new frmVirtual();
                _form.VirtualMeter = this;
                if (Global.Instance.MDIParent != null)
                    _form.MdiParent = Global.Instance.MDIParent;
            }
            _form.Text = String.Format("Virtual Meter: {0} (online)", Name);
            if (!_form.Visible)
            {
                _form.Show();
            }
        }

        /// <summary>
        /// Gives the worker up to 2 seconds to see _isRunning false and leave its loop, polling
        /// roughly every 10 ms. If the worker is still looping after that, the thread is aborted.
        /// </summary>
        public override void Close()
        {
            if (!_isRunning) return;

            // Stop and stop worker thread
            _isRunning = false;
            DateTime tRef = DateTime.Now;
            do
            {
                Thread.Sleep(10);
                Thread.Yield();
                Thread.SpinWait(1);
            } while (_inLoop && (DateTime.Now - tRef).TotalSeconds < 2);
            try { if (_inLoop) _worker.Abort(); }
            catch { }
            _inLoop = false;
            _worker = null;
            // Update FORM
            if (_form != null && !_form.IsDisposed)
                _form.Text = String.Format("Virtual Meter: {0} (offline)", Name);
        }

        public override void Clear()
        {
            Value = 0;
            RawValue = 0;
            Multiplier = 1;
        }

        /// <summary>
        /// Runs on the worker thread. A failing iteration is logged and the loop goes on.
        /// _isRunning is checked only after the sleep and the event, so a stop takes effect at the
        /// end of the current iteration.
        /// </summary>
        private void GenerateData()
        {
            _inLoop = true;
            do
            {
                try
                {
                    NewValue();
                    Common.Sleep(500, false);
                    CallUpdateReceivedEvent();
                }
                catch (Exception ex)
                {
                    Global.Instance.AddLog(String.Format("Error: {0}:{1}:{2}", Name, ex.Message, ex.StackTrace));
                }
            } while (_isRunning);
            _inLoop = false;
        }

        /// <summary>
        /// Multiplier is set to 1, so RawValue and Value stay equal.
        /// </summary>
        private void NewValue()
        {
            if (IsRandom)
                Value = Common.NextDouble(_random, Min, Max);
            RawValue = Value;
            Multiplier = 1;
        }

        /// <summary>
        /// Empty because this meter makes its own values and has no frame to parse.
        /// </summary>
        internal override void UpdateValue(string buf)
        {

        }
    }
}
