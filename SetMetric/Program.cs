using System.Diagnostics;
using System.Net;

namespace SetMetric
{
    class Program
    {
        static void Main(string[] args)
        {
            IPAddress gateway;
            // An unparsable address ends the program before any route changes.
            if (!IPAddress.TryParse(args[0], out gateway))
            {
                return;
            }
            Process proc = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // Redirection is what lets the commands below be written to PowerShell.
            startInfo.RedirectStandardInput = true;
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.FileName = "PowerShell.exe";
            proc.StartInfo = startInfo;
            proc.Start();
                proc.StandardInput.WriteLine("route delete 0.0.0.0 mask 0.0.0.0 " + gateway);
                proc.StandardInput.WriteLine("route -p add 192.168.0.0 mask 255.255.0.0 " + gateway);
            // Closing the input ends PowerShell once it has run both commands.
            proc.StandardInput.Close();
            proc.WaitForExit();
        }
    }
}
