/*
 * Declares the native calls the program makes: two cdecl functions from UsbHidKeyTools.dll that
 * detect a USB HID device and read data from it, and the User32 FindWindow and SendMessage calls
 * with a sequential struct for WM_COPYDATA. The library is loaded on the first call, so a missing
 * DLL shows up then, as an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace ReadHID
{
    public static class HIDHelper
    {
        private const string SDK_USB_PATH = "UsbHidKeyTools.dll";
        private const string Win32 = "User32.dll";

        /// <summary>
        /// Field order and sequential layout must match the native COPYDATASTRUCT; lpData is
        /// marshalled as a pointer to an ANSI string, and cbData is the byte count the receiver
        /// reads from it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }
        /// <summary>
        /// 搜索设备是否插入.
        /// </summary>
        [DllImport(SDK_USB_PATH, EntryPoint = "hidDeviceDetect", CallingConvention = CallingConvention.Cdecl)]
        public static extern int hidDeviceDetect(ref bool hasDevice);

        /// <summary>
        /// 读取USB设备数据.
        /// </summary>
        /// <param name="pData">[输出参数]分配足够的内存,用于保存存放数据</param>
        /// <param name="dataLength">[输出参数]用于保存存放数据的长度</param>
        [DllImport(SDK_USB_PATH, EntryPoint = "hidReadData", CallingConvention = CallingConvention.Cdecl)]
        public static extern int hidReadData(IntPtr pData, ref Int32 dataLength);

        #region 发送消息用

        [DllImport(Win32, EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport(Win32, EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWin, int Msg, int wParam, ref CopyDataStruct lParam);
        /// <summary>
        /// Standard Windows message id, passed as Msg with a CopyDataStruct by reference in lParam.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;

        #endregion
    }
}
