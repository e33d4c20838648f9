/*
 * Runs SetMetric with a gateway argument and compares the commands printed by a stub PowerShell
 * found on PATH.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class SetMetricTests
    {
        private static string RunWithPowerShellStub(string gateway)
        {
            // Stubs goes first on PATH so its PowerShell is found ahead of any installed one.
            return Programs.Run(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SetMetric.exe"), gateway,
                startInfo => startInfo.EnvironmentVariables["PATH"] = Programs.Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        [Fact]
        public void A_valid_gateway_hands_both_route_commands_to_PowerShell_in_order()
        {
            string output = RunWithPowerShellStub("127.0.0.1");

            Assert.Equal("route delete 0.0.0.0 mask 0.0.0.0 127.0.0.1\n"
                + "route -p add 192.168.0.0 mask 255.255.0.0 127.0.0.1\n", output);
        }

        [Fact]
        public void An_unparsable_gateway_starts_nothing()
        {
            // Empty output means no PowerShell command was started for a gateway that does not
            // parse.
            Assert.Equal("", RunWithPowerShellStub("not-an-address"));
        }
    }
}
