/*
 * Event payload carrying a double angle, set by the constructor and publicly writable afterwards.
 */
using System;

namespace LanleVel.Controls.Transforms.CurstomEventArgs
{
    public class AngleChangedEventArgs : EventArgs
    {
        public AngleChangedEventArgs(double angle)
        {
            this.Angle = angle;
        }

        public double Angle { get; set; }
    }
}
