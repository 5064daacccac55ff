using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DataReader;
using Meters;

namespace Tests
{
    /// <summary>
    /// Runs test bodies on one window thread that pumps messages, as the program's own UI thread
    /// does, so forms, their timers and Invoke calls from meter threads behave as they do when run.
    /// </summary>
    static class UI
    {
        static Control _marshal;

        static UI()
        {
            // The thread must not touch this class's statics while this constructor runs.
            var ready = new ManualResetEvent(false);
            Control marshal = null;
            var thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            _marshal = marshal;
        }

        public static void Run(Action body)
        {
            Exception error = null;
            _marshal.Invoke(new MethodInvoker(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            }));
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Pumps messages until the condition holds or the time runs out.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Runs the body while a timer closes each message box that it shows, and returns their
        /// texts, so a refusal that the program shows as a message can be seen.
        /// </summary>
        public static List<string> DismissMessages(Action body)
        {
            var seen = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                {
                    seen.Add(string.Join(" ", Controls(f).Select(c => c.Text)) + " " + f.Text);
                    f.Close();
                }
            };
            timer.Start();
            try { body(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        static IEnumerable<Control> Controls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
        }
    }

    /// <summary>The program's main window, made once for the whole run as Program.Main makes it.</summary>
    static class MainWindow
    {
        static App.frmMain _main;

        /// <summary>Call on the UI thread.</summary>
        public static App.frmMain Get()
        {
            if (_main == null)
            {
                _main = new App.frmMain();
                _main.Show();
            }
            return _main;
        }
    }

    static class Reflect
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string name)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(name, Any);
                if (m != null) return m.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }
    }

    static class Frames
    {
        /// <summary>A byte that carries the given low bits, as the Cyrustek chips send them.</summary>
        public static char S(int bits) { return (char)(0x30 | bits); }

        /// <summary>An ES51964 frame as the debug reader takes it: range, digits, function, status bytes 11-14.</summary>
        public static string Es51964(char range, string digits, char function, int b11 = 0, int b12 = 0, int b13 = 0, int b14 = 0)
        {
            return range + "0" + digits + "0000" + function + S(b11) + S(b12) + S(b13) + S(b14) + "\r";
        }

        public static string Latin1(params int[] bytes)
        {
            return Encoding.GetEncoding("iso-8859-1").GetString(bytes.Select(b => (byte)b).ToArray());
        }

        /// <summary>The reader inside a meter.</summary>
        public static DMMBase Reader(Meter m)
        {
            return Reflect.Get<DMMBase>(m, "_meter");
        }

        /// <summary>
        /// Hands one frame to the meter's reader as its listener does after a read: decode, then the
        /// update event. The reader is marked running, as an open port marks it.
        /// </summary>
        public static void Feed(Meter m, string frame)
        {
            DMMBase reader = Reader(m);
            typeof(DMMBase).GetField("_isRunning", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(reader, true);
            reader.UpdateValue(frame);
            reader.CallUpdateReceivedEvent();
        }

        /// <summary>A debug-reader meter showing volts: the typed value is digits on range '3' (x1).</summary>
        public static string Volts(int digits, int b13 = 0)
        {
            return Es51964('3', digits.ToString("0000"), ';', 0, 8, b13);
        }
    }
}
