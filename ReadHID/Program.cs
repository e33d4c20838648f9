/*
 * Runs once as a console process: it logs the start, binds the UDP socket, asks the native library
 * whether a HID device is present, and if so reads a string from it into a 16-byte unmanaged
 * buffer. That string becomes the "to" field of an HID_GET_SSID JSON event sent over UDP. When
 * detection fails or no device is found, the same event carries "Not Find" instead. Every path
 * ends with Environment.Exit(0), including after a logged exception.
 */
using System;
using System.Runtime.InteropServices;

namespace ReadHID
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                Until.WriteLog("HID Start");
                // Init must run before any send so that the shared client sends from the bound
                // loopback socket; if Init fails it only logs, and sends still go through the
                // client's own socket.
                UDPHelper.Init();
                bool hasDevice = false;
                //搜索是否有设备
                if (HIDHelper.hidDeviceDetect(ref hasDevice) == 0)
                {
                    Until.WriteLog("Cheked HID End,Result :" + hasDevice);
                    if (hasDevice)
                    {
                        //分配内存
                        IntPtr pData = Marshal.AllocHGlobal(16);
                        // The native call fills in this length, but the string is taken from the
                        // buffer up to its first zero byte.
                        int dataLength = 0;
                        //读取hid信息
                        if (HIDHelper.hidReadData(pData, ref dataLength) == 0)
                        {
                            //拿到ssid
                            string ssid = Marshal.PtrToStringAnsi(pData);
                            // Backslashes and quotes in the ssid are escaped for the JSON "to" field.
                            string msg = "{ \"eventid\":\"HID_GET_SSID\", \"from\":\"HID\", \"to\":\"" + ssid.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
                            Until.WriteLog(msg);

                            UDPHelper.SendUDPMessage(msg);
                            Until.WriteLog("Send UDP Message Sucess");
                            // PtrToStringAnsi has already copied the text into a managed string,
                            // so the buffer can be released here.
                            Marshal.FreeHGlobal(pData);
                            Environment.Exit(0);

                        }

                    }
                    else
                    {
                        string msg = "{ \"eventid\":\"HID_GET_SSID\", \"from\":\"HID\", \"to\":\"Not Find\"}";
                        Until.WriteLog(msg);

                        UDPHelper.SendUDPMessage(msg);
                        Until.WriteLog("Send UDP Message Sucess");
                        Environment.Exit(0);

                    }



                }
                else
                {

                    // A nonzero result from detection means the call failed; it is reported
                    // exactly like a missing device.
                    string msg = "{ \"eventid\":\"HID_GET_SSID\", \"from\":\"HID\", \"to\":\"Not Find\"}";
                    Until.WriteLog(msg);

                    UDPHelper.SendUDPMessage(msg);
                    Until.WriteLog("Send UDP Message Sucess");
                    Environment.Exit(0);

                }
                // Reached only when hidReadData returns nonzero, since every other branch has
                // already exited.
                UDPHelper.Close();
                Environment.Exit(0);
                Until.WriteLog("HID End");
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the exit code stays 0.
                Until.WriteLog("HID Error:" + ex.Message);
                UDPHelper.Close();
                Environment.Exit(0);
            }

        }
    }
}
