/*
 * Tests UpdateService against an in-process HTTP server and InstallThread against a small shell
 * script. Each test instance starts its own HttpListener at the configured UpdateServer address,
 * plus a background thread that answers from the files dictionary. Tests fill or clear that
 * dictionary to switch between success and 404. Dispose closes the listener, which ends the
 * thread.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using HttpService;
using Update.Models;
using Xunit;

namespace Tests
{
    public class UpdateTests : IDisposable
    {
        private readonly HttpListener server = new HttpListener();
        /// <summary>
        /// Concurrent because the test thread writes entries while the server thread reads them;
        /// keys are request paths without the leading slash.
        /// </summary>
        private readonly ConcurrentDictionary<string, byte[]> files = new ConcurrentDictionary<string, byte[]>();

        /// <summary>
        /// Serves the files at the update server's address from the updater's App.config.
        /// </summary>
        public UpdateTests()
        {
            server.Prefixes.Add(ConfigurationManager.AppSettings["UpdateServer"]);
            server.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = server.GetContext();
                        byte[] body;
                        if (files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out body))
                        {
                            // A known length gives WebClient a total from which to compute
                            // ProgressPercentage.
                            context.Response.ContentLength64 = body.Length;
                            context.Response.OutputStream.Write(body, 0, body.Length);
                        }
                        else
                        {
                            context.Response.StatusCode = 404;
                        }
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // The listener was closed.
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // Closing makes the blocked GetContext throw, and the server thread's catch treats
            // that as the end.
            server.Close();
        }

        [Fact]
        public void Check_finds_a_new_version_only_above_the_current_one()
        {
            files[ConfigurationManager.AppSettings["VersionFile"]] = Encoding.ASCII.GetBytes("1.0.3.0\r\n");
            UpdateService service = new UpdateService();
            int completed = 0;
            service.CheckCompleted += (sender, e) => completed++;

            service.Check("1.0.2.9");
            Assert.True(service.IsNewVersion);
            Assert.Equal("1.0.3.0", service.Version);

            service.Check("1.0.3.0");
            Assert.False(service.IsNewVersion);

            // This check sets IsNewVersion to true again, so the false after the 404 below comes
            // from Check resetting it.
            service.Check("1.0.2.9");
            files.Clear();
            service.Check("1.0.2.9");
            Assert.False(service.IsNewVersion);
            // CheckCompleted fires both on success and on the failed fourth check.
            Assert.Equal(4, completed);
        }

        [Fact]
        public void Download_saves_the_setup_whole_with_progress_or_reports_its_error()
        {
            // The fixed seed keeps the 300000 bytes the same on every run.
            byte[] setup = new byte[300000];
            new Random(7).NextBytes(setup);
            files[ConfigurationManager.AppSettings["SetupFile"]] = setup;
            UpdateService service = new UpdateService();
            ConcurrentQueue<string> raised = new ConcurrentQueue<string>();
            // AutoResetEvent resets after each wait, so one event serves both downloads.
            AutoResetEvent ended = new AutoResetEvent(false);
            service.DownloadProgress += (sender, e) => raised.Enqueue("progress " + e.percent);
            service.DownloadCompleted += (sender, e) => { raised.Enqueue("completed"); ended.Set(); };
            service.DownloadError += (sender, e) => { raised.Enqueue("error"); ended.Set(); };

            service.Download(true);
            Assert.True(ended.WaitOne(30000));
            Assert.Equal(setup, File.ReadAllBytes(service.GetInstallSetupPath()));
            Assert.Contains("progress 100", raised);
            Assert.Contains("completed", raised);
            Assert.DoesNotContain("error", raised);

            files.Clear();
            // The handlers captured the variable, not the queue, so they write into this new
            // queue.
            raised = new ConcurrentQueue<string>();
            service.Download(true);
            Assert.True(ended.WaitOne(30000));
            // A 404 is expected to give the error event alone, with no progress and no completion.
            Assert.Equal(new[] { "error" }, raised.ToArray());
        }

        [Fact]
        public void InstallThread_runs_the_setup_or_reports_that_it_failed()
        {
            string setup = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The script marks that it ran by creating a file beside itself with a .ran suffix.
            File.WriteAllText(setup, "#!/bin/sh\ntouch \"$0.ran\"\n");
            Process.Start("chmod", "+x " + setup).WaitForExit();
            InstallThread install = new InstallThread();
            AutoResetEvent completed = new AutoResetEvent(false);
            AutoResetEvent failed = new AutoResetEvent(false);
            install.InstallCompleted += (sender, e) => completed.Set();
            install.InsallFailed += (sender, e) => failed.Set();

            install.SetInstallPath(setup);
            install.Start();
            Assert.True(completed.WaitOne(30000));
            Assert.True(File.Exists(setup + ".ran"));

            // The same InstallThread is started again; a missing setup path must raise
            // InsallFailed.
            install.SetInstallPath(setup + ".missing");
            install.Start();
            Assert.True(failed.WaitOne(30000));
        }
    }
}
