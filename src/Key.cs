/*
 * Wraps the user32 key-state calls, measures milliseconds between timer ticks, and lets a Windows
 * Forms timer be started and stopped under a lock.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ThetaPrime
{
    static class Key
    {
        [DllImport("user32.dll", EntryPoint = "GetKeyState")]
        private static extern short GetKeyState(int vKey);

        [DllImport("user32.dll", EntryPoint = "GetAsyncKeyState")]
        private static extern short GetAsyncKeyState(int vKey);

        public static bool IsPressed(Keys key)
        {
            // A negative short means the high bit is set, which marks the key as down; this
            // reading reflects the state as of the current message.
            return 0 > GetKeyState((int)key);
        }

        public static bool IsPressedAsync(Keys key)
        {
            // Reads the key's physical state at the moment of the call rather than as of the
            // message being processed.
            return 0 > GetAsyncKeyState((int)key);
        }


        public static bool IsAltPressed { get { return IsPressed(Keys.Menu); } }

        public static bool IsCtrlPressed { get { return IsPressed(Keys.ControlKey); } }

        public static bool IsShiftPressed { get { return IsPressed(Keys.ShiftKey); } }

        public static bool IsAltPressedAsync { get { return IsPressedAsync(Keys.Menu); } }

        public static bool IsCtrlPressedAsync { get { return IsPressedAsync(Keys.ControlKey); } }

        public static bool IsShiftPressedAsync { get { return IsPressedAsync(Keys.ShiftKey); } }
    }


    // Windows フォームのタイマーでは、Elapsed を正確に測れない部分があるので自作。
    class ElapsedWatch
    {
        Stopwatch watch = Stopwatch.StartNew();
        long last = 0;

        public long Now
        {
            get { return watch.ElapsedMilliseconds; }
        }

        public void Reset()
        {
            last = watch.ElapsedMilliseconds;
        }

        public int Elapsed
        {
            get
            {
                var now = Now;
                int ans = (int)(now - last);
                last = now;
                // Clamped to at least 1 ms so a caller never sees a zero step; each read also
                // moves the reference point, so it measures from the previous read or Reset.
                return Math.Max(ans, 1);
            }
        }
    }

    // 同期をとった状態で Start できるように Timer を拡張。
    class SyncTimer : Timer
    {
        private bool Working = false;

        public new void Start()
        {
            lock (this)
            {
                Working = true;
                // Working is set before the base call inside the same lock, and Stop clears it
                // only after the base timer has stopped.
                base.Start();
            }
        }

        public new void Stop()
        {
            lock (this)
            {
                base.Stop();
                Working = false;
            }
        }
    }
}
