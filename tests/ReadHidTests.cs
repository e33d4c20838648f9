/*
 * Runs ReadHID twice with a stub native library and checks the UDP message it sends when a key
 * SSID is present and when it is absent.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace Tests
{
    public class ReadHidTests
    {
        [Fact]
        public void ReadHID_announces_the_keys_SSID_or_Not_Find_over_UDP()
        {
            string exe = Programs.CopyToNewFolder("ReadHID.exe");
            string config = exe + ".config";
            // Points the broadcast address in the copied config at a loopback address so the
            // listener below receives the datagram.
            File.WriteAllText(config, File.ReadAllText(config).Replace("255.255.255.255", "127.0.0.2"));

            // Bound before the program runs so its datagram is queued; the 20-second timeout turns
            // a missing message into a failure rather than a hang.
            using (UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 23333)))
            {
                listener.Client.ReceiveTimeout = 20000;
                IPEndPoint remote = null;

                Programs.Run(exe, "", startInfo =>
                {
                    // LD_LIBRARY_PATH directs native library lookups to Stubs, and the SSID
                    // expected in the reply is the USB_KEY_SSID value set here.
                    startInfo.EnvironmentVariables["LD_LIBRARY_PATH"] = Programs.Stubs;
                    startInfo.EnvironmentVariables["USB_KEY_SSID"] = "cam-1234";
                });
                Assert.Equal("{ \"eventid\":\"HID_GET_SSID\", \"from\":\"HID\", \"to\":\"cam-1234\"}",
                    Encoding.ASCII.GetString(listener.Receive(ref remote)));

                Programs.Run(exe, "", startInfo =>
                {
                    startInfo.EnvironmentVariables["LD_LIBRARY_PATH"] = Programs.Stubs;
                    startInfo.EnvironmentVariables.Remove("USB_KEY_SSID");
                });
                Assert.Equal("{ \"eventid\":\"HID_GET_SSID\", \"from\":\"HID\", \"to\":\"Not Find\"}",
                    Encoding.ASCII.GetString(listener.Receive(ref remote)));
            }
        }
    }
}
