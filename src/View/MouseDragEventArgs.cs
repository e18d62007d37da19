/*
 * Event data for a mouse drag, holding the movement, an optional position and the drag kind; the
 * two-argument constructor leaves Point as Point.Empty.
 */
using System;
using System.Drawing;

namespace ThetaPrime.View
{
    sealed class MouseDragEventArgs : EventArgs
    {
        public Point Move { get; private set; }
        public Point Point { get; private set; }
        public DragState DragKind { get; private set; }

        public MouseDragEventArgs(Point move, DragState state)
        {
            Move = move;
            DragKind = state;
        }

        public MouseDragEventArgs(Point move, Point point, DragState state) : this(move, state)
        {
            Point = point;
        }
    }
}
