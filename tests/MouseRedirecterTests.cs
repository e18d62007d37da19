/*
 * Checks the drag events MouseRedirecter raises for a form: which event each button and Shift
 * pick, the Move step between events, that a second button ends a drag, and how a wheel notch maps
 * to a step. Every handler appends one line "event kind move point" to seen, and the tests compare
 * those lines.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using ThetaPrime.View;

namespace ThetaPrime.Tests
{
    public class MouseRedirecterTests
    {
        readonly Form form = new Form();
        readonly MouseRedirecter mouse;
        readonly List<string> seen = new List<string>();

        public MouseRedirecterTests()
        {
            mouse = new MouseRedirecter(form);
            mouse.DragLeft += Record("Left");
            mouse.DragLeftShift += Record("LeftShift");
            mouse.DragMiddle += Record("Middle");
            mouse.DragMiddleShift += Record("MiddleShift");
            mouse.DragRight += Record("Right");
            mouse.DragRightShift += Record("RightShift");
            mouse.Wheel += Record("Wheel");
        }

        /// <summary>
        /// A left drag moving by (5, 2) to (15, 12), for example, records "Left Move 5,2 15,12".
        /// </summary>
        System.EventHandler<MouseDragEventArgs> Record(string name)
        {
            return (sender, e) => seen.Add(name + " " + e.DragKind + " " + e.Move.X + "," + e.Move.Y + " " + e.Point.X + "," + e.Point.Y);
        }

        [Fact]
        public void EachButtonPicksItsEventAndShiftTheOther()
        {
            // Shift is sent by xdotool to the window handle, so the form is shown first.
            form.Show();
            try
            {
                foreach (var shift in new[] { false, true })
                {
                    Ui.Shift(form, shift);
                    foreach (var button in new[] { MouseButtons.Left, MouseButtons.Middle, MouseButtons.Right })
                        Ui.Drag(form, button, 0, 0);
                }
            }
            finally
            {
                // Releases Shift even if a drag throws, so later tests don't find it held.
                Ui.Shift(form, false);
            }
            var names = new List<string>();
            // Only Begin lines are kept, so the names list the six drags in order.
            foreach (var line in seen) if (line.Contains("Begin")) names.Add(line.Split(' ')[0]);
            Assert.Equal(new[] { "Left", "Middle", "Right", "LeftShift", "MiddleShift", "RightShift" }, names);
            form.Close();
        }

        [Fact]
        public void DragMovesByTheStepSinceTheLastEvent()
        {
            Ui.Mouse(form, "OnMouseDown", MouseButtons.Left, 10, 10);
            Ui.Mouse(form, "OnMouseMove", MouseButtons.Left, 15, 12);
            Ui.Mouse(form, "OnMouseMove", MouseButtons.Left, 20, 20);
            Ui.Mouse(form, "OnMouseUp", MouseButtons.Left, 20, 20);
            // Each Move carries the step from the previous point: (15−10, 12−10) = 5,2, then
            // (20−15, 20−12) = 5,8; Begin and End carry 0,0.
            Assert.Equal(new[] { "Left Begin 0,0 10,10", "Left Move 5,2 15,12", "Left Move 5,8 20,20", "Left End 0,0 20,20" }, seen);
        }

        [Fact]
        public void SecondButtonEndsTheDrag()
        {
            Ui.Mouse(form, "OnMouseDown", MouseButtons.Left, 10, 10);
            Ui.Mouse(form, "OnMouseDown", MouseButtons.Right, 10, 10);
            Ui.Mouse(form, "OnMouseMove", MouseButtons.Right, 15, 15);
            // The right press ends the left drag at its point and starts none, so the right move
            // adds no line.
            Assert.False(mouse.InDrag);
            Assert.Equal(new[] { "Left Begin 0,0 10,10", "Left End 0,0 10,10" }, seen);
        }

        [Fact]
        public void WheelNotchIsOneStepAndDroppedDuringAShiftDrag()
        {
            Ui.Mouse(form, "OnMouseWheel", MouseButtons.None, 0, 0, 120);
            // A delta of 120 is one notch and arrives as a whole Begin, Move 0,1, End sequence at
            // the event point.
            Assert.Equal(new[] { "Wheel Begin 0,0 0,0", "Wheel Move 0,1 0,0", "Wheel End 0,0 0,0" }, seen);

            form.Show();
            Ui.Shift(form, true);
            try
            {
                Ui.Mouse(form, "OnMouseDown", MouseButtons.Right, 10, 10);
            }
            finally
            {
                Ui.Shift(form, false);
            }
            Ui.Mouse(form, "OnMouseWheel", MouseButtons.None, 0, 0, 120);
            // The right button is never released, so the shift drag is still open and the wheel
            // adds no line.
            Assert.Equal(4, seen.Count);
            Assert.StartsWith("RightShift Begin", seen[3]);
            form.Close();
        }
    }
}
