/*
 * Event payload carrying a double scale, set by the constructor and publicly writable afterwards.
 */
using System;

namespace LanleVel.Controls.Transforms.CurstomEventArgs
{
    public class ScaleChangedEventArgs : EventArgs
    {
        public ScaleChangedEventArgs(double scale)
        {
            this.Scale = scale;
        }
        public double Scale { get; set; }
    }
}
