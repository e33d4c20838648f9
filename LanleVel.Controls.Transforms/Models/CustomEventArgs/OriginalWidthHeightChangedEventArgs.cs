/*
 * Internal event payload with width and height doubles, both zero until set.
 */
using System;

namespace LanleVel.Controls.Transforms.Models.CustomEventArgs
{
    class OriginalWidthHeightChangedEventArgs : EventArgs
    {
        public double OriginalWidth { get; set; }
        public double OriginalHeight  { get; set; }
    }
}
