/*
 * Drives ViewController through mouse events on a bare form and checks RendParam after timer
 * ticks: how a released drag glides with no key, Ctrl or Alt, that a new press stops it, and the
 * clamp on each parameter. Each test starts from RendParam.Default through Reset in the
 * constructor.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ThetaPrime.View;

namespace ThetaPrime.Tests
{
    public class ViewControllerTests
    {
        readonly Form form = new Form();
        readonly ViewController view;

        public ViewControllerTests()
        {
            view = new ViewController(form);
            view.Reset(RendParam.Default);
        }

        [Fact]
        public void ReleasedPlainlyGlidesOnAndSlowsTillANewDrag()
        {
            var steps = DragAndGlide(null);
            Assert.True(steps[0] > 0);
            // Each tick's step must fall by more than a fifth from the one before.
            for (int i = 1; i < steps.Length; i++) Assert.True(steps[i] < 0.8 * steps[i - 1]);

            // A new drag's Begin stops the motion still gliding.
            DragAndGlide(null);
            // A press without release is the new drag's Begin.
            Ui.Mouse(form, "OnMouseDown", MouseButtons.Left, 100, 100);
            double before = view.RendParam.ZRotation;
            Thread.Sleep(100);
            view.OnTimer(0.1);
            // Compared exactly, so not even a small remainder of the glide may move the view.
            Assert.Equal(before, view.RendParam.ZRotation);
        }

        [Fact]
        public void ReleasedWithCtrlKeepsItsSpeed()
        {
            var steps = DragAndGlide("ctrl");
            Assert.True(steps[0] > 0);
            // After four ticks the step stays above 80% of the first.
            Assert.True(steps.Last() > 0.8 * steps[0]);
        }

        [Fact]
        public void ReleasedWithAltStops()
        {
            // All four ticks must add exactly zero rotation.
            Assert.All(DragAndGlide("alt"), step => Assert.Equal(0, step));
        }

        [Fact]
        public void KeepsEachValueWithinItsRange()
        {
            // Drags and a wheel turn far past every limit; the values must sit at their lower
            // bounds: XRotation 0, Aperture pi/6, Magnify 0.5.
            Ui.Drag(form, MouseButtons.Left, 0, 10000);
            Ui.Drag(form, MouseButtons.Right, 0, 10000);
            Ui.Mouse(form, "OnMouseWheel", MouseButtons.None, 0, 0, -120 * 1000);
            Assert.Equal(0, view.RendParam.XRotation, 5);
            Assert.Equal(Math.PI / 6, view.RendParam.Aperture, 5);
            Assert.Equal(0.5, view.RendParam.Magnify, 5);
            // The same the other way must give the upper bounds pi, pi and 2.
            Ui.Drag(form, MouseButtons.Left, 0, -10000);
            Ui.Drag(form, MouseButtons.Right, 0, -10000);
            Ui.Mouse(form, "OnMouseWheel", MouseButtons.None, 0, 0, 120 * 1000);
            Assert.Equal(Math.PI, view.RendParam.XRotation, 5);
            Assert.Equal(Math.PI, view.RendParam.Aperture, 5);
            Assert.Equal(2, view.RendParam.Magnify, 5);

            form.Show();
            Ui.Shift(form, true);
            try
            {
                // With Shift the right drag moves Warp instead, held within 0.3..1.
                Ui.Drag(form, MouseButtons.Right, 0, -10000);
                Assert.Equal(0.3, view.RendParam.Warp, 5);
                Ui.Drag(form, MouseButtons.Right, 0, 10000);
                Assert.Equal(1, view.RendParam.Warp, 5);
            }
            finally
            {
                Ui.Shift(form, false);
                form.Close();
            }
        }

        // A left drag to the right, released with the key that xdotool holds down, then ticks.
        double[] DragAndGlide(string key)
        {
            Process hold = null;
            if (key != null)
            {
                // xdotool holds the key for 1.5 s and then releases it by itself.
                hold = Process.Start("xdotool", "keydown " + key + " sleep 1.5 keyup " + key);
                // Polls up to 100 × 10 ms until Key reports the key down, since xdotool runs as
                // its own process.
                for (int i = 0; i < 100 && !(key == "ctrl" ? Key.IsCtrlPressed : Key.IsAltPressed); i++) Thread.Sleep(10);
            }
            Ui.Mouse(form, "OnMouseDown", MouseButtons.Left, 100, 100);
            Thread.Sleep(20);
            Ui.Mouse(form, "OnMouseMove", MouseButtons.Left, 140, 100);
            Ui.Mouse(form, "OnMouseUp", MouseButtons.Left, 140, 100);

            var steps = new double[4];
            for (int i = 0; i < steps.Length; i++)
            {
                double before = view.RendParam.ZRotation;
                Thread.Sleep(100);
                // Each tick is passed 0.1 s, matching the sleep before it; a step is the ZRotation
                // change that tick makes.
                view.OnTimer(0.1);
                steps[i] = view.RendParam.ZRotation - before;
            }
            // Waits for the release so the key is up before the next test.
            if (hold != null) hold.WaitForExit();
            return steps;
        }
    }
}
