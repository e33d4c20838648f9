using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The programs share a port, a temp setup file and the log files, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the parts' programs under Mono, as the README's start commands do.
    /// </summary>
    internal static class Programs
    {
        /// <summary>
        /// The stubs/ folder at the root of the checkout, four levels above tests/bin/Debug/net48.
        /// </summary>
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));

        /// <summary>
        /// Copies a program built beside the tests, with its config file, into a new folder.
        /// </summary>
        public static string CopyToNewFolder(string exe)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in new[] { exe, exe + ".config" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(dir, file));
            }
            return Path.Combine(dir, exe);
        }

        /// <summary>
        /// Runs the program with mono and returns what it and its children print.
        /// </summary>
        public static string Run(string exePath, string arguments, Action<ProcessStartInfo> environment = null)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("mono", "\"" + exePath + "\" " + arguments);
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.WorkingDirectory = Path.GetDirectoryName(exePath);
            startInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            environment?.Invoke(startInfo);
            using (Process process = Process.Start(startInfo))
            {
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(30000), exePath + " did not end");
                return output;
            }
        }
    }
}
