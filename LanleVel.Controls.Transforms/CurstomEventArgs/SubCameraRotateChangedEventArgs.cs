/*
 * Event payload with an integer angle, zero unless set after construction.
 */
using System;

namespace LanleVel.Controls.Transforms.CurstomEventArgs
{
    public class SubCameraRotateChangedEventArgs : EventArgs
    {
        public int Angle { get; set; }
    }
}
