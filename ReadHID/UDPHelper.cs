/*
 * Holds one process-wide UdpClient that sends JSON events as datagrams. Init creates an IPv4 UDP
 * socket with address reuse, binds it to loopback port 23333 and installs it as the client's
 * socket, so later sends leave from that port. SendUDPMessage encodes the text and sends it to the
 * configured address, and Close releases both sockets. Init and SendUDPMessage log their errors
 * and swallow them, so callers get no failure signal.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ReadHID
{
    public static class UDPHelper
    {

        public static UdpClient Client
        {
            get
            {
                return client;
            }
        }

        private static UdpClient client = new UdpClient();

        private static Socket server;

        public static void Init()
        {
            try
            {
                Until.WriteLog("Init UDP Start");

                server = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // ReuseAddress is set before Bind so that binding still succeeds while another
                // socket on this machine holds the same port.
                server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                server.Bind(new IPEndPoint(IPAddress.Loopback, 23333));
                // After this assignment, Client.Send uses the bound socket.
                client.Client = server;
                Until.WriteLog("Init UDP End");
            }
            catch (Exception e)
            {
                Until.WriteLog("Init UDP Erorr: " + e.Message);
            }

        }

        public static void SendUDPMessage(string msg)
        {
            try {

                // Encoding.Default follows the machine's settings, so non-ASCII text can produce
                // different bytes on different systems.
                byte[] sendbuf = Encoding.Default.GetBytes(msg);
                // The destination address is the UdpAddress setting in App.config (shipped as the
                // limited broadcast address), on port 23333, the same port the socket is bound to.
                IPEndPoint remote = new IPEndPoint(IPAddress.Parse(ConfigurationManager.AppSettings["UdpAddress"]), 23333);
                Client.Send(sendbuf, sendbuf.Length, remote);

            } catch (Exception e) {
                Until.WriteLog("Send UDP Error: " + e.Message);

            }
            
        }
        public static void Close() { 
         // server is null only if Init never ran or its Socket constructor threw.
         if(server!=null)
            {
                server.Close();
            }
         Client.Close();
        }
    }
}
