/*
 * Maps mouse gestures on a control to view parameters: the wheel zooms, a left drag rotates, a
 * right drag changes the aperture and a Shift+right drag changes the warp. Each gesture drives one
 * ViewMotion, which writes into the shared param while dragging and, after release, keeps moving
 * it with decaying speed each time OnTimer runs. Reset installs the parameters to edit and stops
 * every motion, so it belongs before gestures or timer ticks, since both read and write param.
 */
namespace ThetaPrime.View {

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OpenTK;

class ViewController {

 List<ViewMotion> motions;

 public RendParam RendParam { get { return param; } }

 RendParam param;
 MouseRedirecter mouse;

 WarpMotion   warp   = new WarpMotion();
 ZoomMotion   zoom   = new ZoomMotion();
 RotateMotion rotate = new RotateMotion();
 ApertureMotion aperture = new ApertureMotion();

 public ViewController(Control ctrl)
 {
  mouse = new MouseRedirecter(ctrl);
  mouse.Wheel   += Zoom;
  mouse.DragLeft += Rotate;
  mouse.DragRight += Aperture;
  mouse.DragRightShift += Warp;

  motions = new List<ViewMotion> { warp, zoom, rotate, aperture };
 }

 public void Reset(RendParam rprm)
 {
  param = rprm;
  ResetMotions();
 }

 void ResetMotions()
 {
  motions.ForEach(mt => mt.Reset());
 }

 public void OnTimer(double dt)
 {
  motions.ForEach(op => op.OnTimer(ref param));
 }

 void Warp(object sender, MouseDragEventArgs e) { OnMouse(warp, e.Move, e.DragKind); }
 void Zoom(object sender, MouseDragEventArgs e) { OnMouse(zoom, e.Move, e.DragKind); }
 void Rotate(object sender, MouseDragEventArgs e) { OnMouse(rotate, e.Move, e.DragKind); }
 void Aperture(object sender, MouseDragEventArgs e) { OnMouse(aperture, e.Move, e.DragKind); }

 /// <summary>
 /// Begin stops any leftover inertia of this motion, Move applies the drag delta, and End hands the
 /// recent speed over to timer-driven inertia.
 /// </summary>
 void OnMouse(ViewMotion motion, System.Drawing.Point move, DragState type)
 {
  switch(type) {
   case DragState.Begin: motion.Reset(); break;
   case DragState.Move:  motion.OnMouse(ref param, new Vector2(move.X, move.Y)); break;
   case DragState.End:   motion.Inertialize(); break;
  }
 }

}


/// <summary>
/// Base for one kind of view change. Subclasses turn a mouse delta into one scalar amount in Init
/// and apply an amount in Move, while this class tracks speed and inertia.
/// </summary>
abstract class ViewMotion {

 const double DecayInertia = 0.005;
 const double DecayHold = 0.1;

 double Velocity;
 bool ZeroFriction;
 bool InertialMotion;

 protected abstract double Init(RendParam rprm, Vector2 move);
 protected abstract void Move(ref RendParam rprm, double param);

 ElapsedWatch watch = new ElapsedWatch();

 public ViewMotion() { Reset(); }

 public void Reset()
 {
  watch.Reset();
  Velocity = 0;
  ZeroFriction = false;
  InertialMotion = false;
 }

 public void OnMouse(ref RendParam rprm, Vector2 move)
 {
  var param = Init(rprm, move);
  // Speed is the amount over the time the watch reports, floored at 10 so rapid events do not
  // inflate it: 5 units after 2 gives 5/10 = 0.5.
  Velocity = param / Math.Max(watch.Elapsed, 10);
  Move(ref rprm, param);
 }

 public void OnTimer(ref RendParam rprm)
 {
  if( !InertialMotion ) return;
  var elapsed = watch.Elapsed;

  // Ctrl held at release skips this decay, so the motion then runs on at constant speed.
  if( !ZeroFriction ) Velocity *= Math.Exp(-DecayInertia * elapsed);
  // Move continues from the subclass's own value captured in Init, not from a fresh read of rprm.
  Move(ref rprm, Velocity * elapsed);
 }

 public void Inertialize()
 {
  // Holding still before release shrinks the carried speed: a pause of 10 scales it by e^-1, about
  // 0.37.
  Velocity *= Math.Exp(-DecayHold * watch.Elapsed);
  if( Velocity == 0 ) return; // no motion

  ZeroFriction = Key.IsCtrlPressed;
  // Alt held at release cancels inertia altogether.
  InertialMotion = !Key.IsAltPressed;
 }

}


class RotateMotion : ViewMotion {

 Vector2 dir;
 double rotx, rotz;

 protected override double Init(RendParam rprm, Vector2 move)
 {
  // Only the drag length is returned as the amount; the unit direction is kept in dir for Move and
  // for later inertial steps.
  var len = move.Length;
  if( len == 0 )  dir = Vector2.Zero;
  else { dir = new Vector2(move.X, move.Y); dir.Normalize(); }
  rotx = rprm.XRotation; rotz = rprm.ZRotation;
  return len;
 }

 protected override void Move(ref RendParam rprm, double param)
 {
  // pi/720 rad per pixel: a 40-pixel drag to the right adds pi/18, that is 10 degrees, to the Z
  // rotation, which has no bound.
  double DphiDdx = (Math.PI/180) / 4; // rad per pix
  double dphi = DphiDdx * param;
  rotx -= dir.Y * dphi;
  rotz += dir.X * dphi;

  rotx = Math.Min(Math.Max(rotx, 0), Math.PI); // 0..180[deg]
  rprm.XRotation = (float)rotx;
  rprm.ZRotation = (float)rotz;
 }

}


class ApertureMotion : ViewMotion {
 // Fovy control

 double apt; // angle of aperture, rad

 protected override double Init(RendParam rprm, Vector2 move)
 {
  apt = rprm.Aperture;
  return move.Y;
 }

 protected override void Move(ref RendParam rprm, double param)
 {
  // A 4-pixel drag changes the aperture by 1 degree.
  double DphiDdx = (Math.PI/180) / 4;
  double dphi = DphiDdx * param;
  apt -= dphi;

  // Dragging down narrows the aperture since dphi is subtracted.
  apt = Math.Min(Math.Max(apt, (Math.PI/180)*30), Math.PI); // 30..180[deg]
  rprm.Aperture = (float)apt;
 }

}


class WarpMotion : ViewMotion {

 double warp;

 protected override double Init(RendParam rprm, Vector2 move)
 {
  warp = rprm.Warp;
  return move.Y;
 }

 protected override void Move(ref RendParam rprm, double param)
 {
  // A 100-pixel drag down raises warp by 0.1 before the clamp.
  double dwarp = param * 0.001;
  warp += dwarp;
  warp = Math.Min(Math.Max(warp, 0.3), 1); // 0.3..1
  rprm.Warp = (float)warp;
 }

}


class ZoomMotion : ViewMotion {

 double magnify; // log2 with magnify factor

 protected override double Init(RendParam rprm, Vector2 move)
 {
  // Working in log2 makes each step scale the magnification by the same ratio.
  magnify = Math.Log(rprm.Magnify) / Math.Log(2);
  return move.Y;
 }

 protected override void Move(ref RendParam rprm, double param)
 {
  // One wheel notch adds 0.02, a factor of 2^0.02, about 1.014; the clamp keeps Magnify between
  // 0.5 and 2.
  magnify += param * 0.02;
  magnify = Math.Min(Math.Max(magnify, -1), 1); // -1..1
  rprm.Magnify = (float)Math.Pow(2, magnify);
 }

}

}
