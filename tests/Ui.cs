using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ThetaPrime.Tests
{
    // Drives forms and controls under Xvfb as their events would.
    static class Ui
    {
        static Exception thrown;

        static Ui()
        {
            Application.ThreadException += (sender, e) => thrown = e.Exception;
        }

        /// <summary>
        /// Runs the queued events and timer ticks for a while, and rethrows what a handler threw.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            var e = thrown;
            thrown = null;
            if (e != null) throw new TargetInvocationException(e);
        }

        /// <summary>
        /// Shows a new ThetaPrimeForm and runs it until its first tick has loaded and drawn the film.
        /// </summary>
        public static ThetaPrimeForm Start()
        {
            var form = new ThetaPrimeForm();
            form.Show();
            Pump(500);
            return form;
        }

        /// <summary>
        /// Holds Shift down for the window, or lets it go, as its key events tell the form.
        /// </summary>
        public static void Shift(Control window, bool down)
        {
            Process.Start("xdotool", (down ? "keydown" : "keyup") + " --window " + window.Handle + " shift").WaitForExit();
            Pump(200);
        }

        /// <summary>
        /// Presses a button at (100, 100), moves the pointer by (dx, dy) and lets the button go.
        /// </summary>
        public static void Drag(Control control, MouseButtons button, int dx, int dy)
        {
            Mouse(control, "OnMouseDown", button, 100, 100);
            Mouse(control, "OnMouseMove", button, 100 + dx, 100 + dy);
            Mouse(control, "OnMouseUp", button, 100 + dx, 100 + dy);
        }

        public static void Mouse(Control control, string method, MouseButtons button, int x, int y, int delta = 0)
        {
            Raise(control, method, new MouseEventArgs(button, 1, x, y, delta));
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Calls a control's protected On... method, which raises the event as the window would.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }
    }
}
