/*
 * Event payload carrying the new ViewMode, taken by the constructor and publicly writable
 * afterwards.
 */
using System;
using LanleVel.Controls.Transforms.Models;

namespace LanleVel.Controls.Transforms.CurstomEventArgs
{
    public class ViewModeChangedEventArgs : EventArgs
    {
        public ViewModeChangedEventArgs(ViewMode mode)
        {
            this.Mode = mode;
        }

        public ViewMode Mode { get; set; }
    }
}
