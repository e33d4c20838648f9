/*
 * Event payload carrying a double scale for rate changes, set by the constructor and writable.
 */
using System;

namespace LanleVel.Controls.Transforms.CurstomEventArgs
{
    public class ScaleRateChangedEventArgs : EventArgs
    {
        public double Scale { get; set; }
        public ScaleRateChangedEventArgs(double scale)
        {
            this.Scale = scale;
        }
    }
}
