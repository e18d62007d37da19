/*
 * Turns the raw mouse events of one control into drag events chosen by button and Shift. Each drag
 * is raised as Begin, then a run of Move steps carrying the pixel delta since the previous point,
 * then End. BeginDrag picks one handler and keeps it in drag_handler until EndDrag clears it, so
 * the moves and the end reach the same listeners. Wheel turns are sent through the same Begin,
 * Move, End sequence, so listeners can handle both alike.
 */
namespace ThetaPrime.View {

using System;
using System.Drawing;
using System.Windows.Forms;

enum DragState { Begin, Move, End }

class MouseRedirecter {

 const double WHEEL_DELTA = 120; // = WinUser.WHEEL_DELTA


 public event EventHandler<MouseDragEventArgs> DragLeft;
 public event EventHandler<MouseDragEventArgs> DragLeftShift;
 public event EventHandler<MouseDragEventArgs> DragMiddle;
 public event EventHandler<MouseDragEventArgs> DragMiddleShift;
 public event EventHandler<MouseDragEventArgs> DragRight;
 public event EventHandler<MouseDragEventArgs> DragRightShift;
 public event EventHandler<MouseDragEventArgs> Wheel;
 /// <summary>
 /// Holds the handler chosen when a drag starts. It is null between drags, and also when nothing
 /// subscribed to the chosen event, so InDrag is false then too.
 /// </summary>
 event EventHandler<MouseDragEventArgs> drag_handler;

 public bool InDrag { get { return drag_handler != null; } }
 public bool IsAltDrag { get; private set; }
 public bool IsShiftDrag { get; private set; }
 Control control;
 Point last_point;

 public MouseRedirecter(Control control)
 {
  this.control = control;
  control.MouseWheel += MouseWheel;
  control.MouseDown  += MouseDown;
  control.MouseMove  += MouseMove;
  control.MouseUp    += MouseUp;
 }

 void MouseWheel(object sender, MouseEventArgs e)
 {
  // Wheel turns are dropped while a Shift drag is active.
  var handler = IsShiftDrag ? null : Wheel;
  // Counts whole notches on Y: a delta of -240 gives -2, and a half notch of 60 gives 0.5, which
  // Math.Round rounds to even, giving 0.
  var move = new Point(0, (int)Math.Round(e.Delta / WHEEL_DELTA));
  Raise(handler, control, new MouseDragEventArgs(Point.Empty, DragState.Begin));
  Raise(handler, control, new MouseDragEventArgs(move,        DragState.Move));
  Raise(handler, control, new MouseDragEventArgs(Point.Empty, DragState.End));
 }

 void MouseDown(object sender, MouseEventArgs e)
 {
  // A second button pressed mid-drag ends the current drag instead of starting another; the later
  // MouseUp then finds drag_handler null and raises nothing.
  if( InDrag ) { EndDrag(e); return; }
  BeginDrag(e);
 }

 void MouseMove(object sender, MouseEventArgs e)
 {
  DoDrag(e);
 }

 void MouseUp(object sender, MouseEventArgs e)
 {
  EndDrag(e);
 }

 void BeginDrag(MouseEventArgs e)
 {
  var keys = Control.ModifierKeys;
  IsAltDrag   = keys.HasAnyFlags(Keys.Alt);
  IsShiftDrag = keys.HasAnyFlags(Keys.Shift);

  // Any other button leaves drag_handler null, since reaching here means no drag is active, so its
  // moves and release raise nothing.
  switch(e.Button) {
   case MouseButtons.Left:   drag_handler = IsShiftDrag ? DragLeftShift : DragLeft; break;
   case MouseButtons.Right:  drag_handler = IsShiftDrag ? DragRightShift : DragRight; break;
   case MouseButtons.Middle: drag_handler = IsShiftDrag ? DragMiddleShift : DragMiddle; break;
  }
  var point = e.Location;
  last_point = point;
  Raise(drag_handler, control, new MouseDragEventArgs(Point.Empty, point, DragState.Begin));
 }

 void DoDrag(MouseEventArgs e)
 {
  var point = e.Location;
  var move  = Point.Subtract(point, new Size(last_point));
  Raise(drag_handler, control, new MouseDragEventArgs(move, point, DragState.Move));
  last_point = point;
 }

 void EndDrag(MouseEventArgs e)
 {
  Raise(drag_handler, control, new MouseDragEventArgs(Point.Empty, last_point, DragState.End));
  drag_handler = null;
  IsAltDrag = IsShiftDrag = false;
 }

 static void Raise<T>(EventHandler<T> handler, object sender, T arg)
  where T : System.EventArgs
 {
  if( handler == null ) return;
  handler(sender, arg);
 }

}

}
