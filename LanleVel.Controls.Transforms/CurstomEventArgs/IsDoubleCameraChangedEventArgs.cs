using System;

namespace LanleVel.Controls.Transforms.CurstomEventArgs
{
    /// <summary>
    /// Carries whether the double camera mode is now on; it is settable after construction as well.
    /// </summary>
    public class IsDoubleCameraChangedEventArgs : EventArgs
    {
        public IsDoubleCameraChangedEventArgs(bool isDoubleCamera)
        {
            this.IsDoubleCamera = isDoubleCamera;
        }

        public bool IsDoubleCamera { get; set; }
    }
}
