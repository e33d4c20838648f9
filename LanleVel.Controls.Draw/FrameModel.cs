/*
 * Bundles one drawn frame's state as public mutable fields with no behavior, so callers share and
 * update sizes, image, pixel rectangle, byte buffer and pointer directly.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace LanleVel.Controls.Draw
{
    public class FrameModel
    {
        public System.Windows.Size _currentSize = new System.Windows.Size();
        public System.Windows.Size _lastSize = new System.Windows.Size();

        public ImageSource _videoFrame = new BitmapImage();
        public System.Windows.Int32Rect _rect = new System.Windows.Int32Rect();
        public int _widthStep = 0;
        public byte[] _data = null;
        /// <summary>
        /// Starts as IntPtr.Zero, so no memory is referenced until a caller assigns one.
        /// </summary>
        public IntPtr _tempImageMemory = IntPtr.Zero;

    }
}
