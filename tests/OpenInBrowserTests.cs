/*
 * Tests the trainer's browser button against a real chromedriver and Chromium: a loopback
 * HttpListener on a free port serves a one-input page, and process ids taken before each step show
 * which processes the trainer started. It checks that an invalid URL starts nothing, that a valid
 * one opens the served page, and that closing the form ends those processes.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Web_MassUpdater_Tool.Tests.FormTrainerTests;

namespace Web_MassUpdater_Tool.Tests
{
    public class OpenInBrowserTests
    {
        /// <summary>
        /// Comparing with an earlier snapshot ignores driver and browser processes that were
        /// already running.
        /// </summary>
        private static int[] DriverAndBrowserIds() =>
            Process.GetProcessesByName("chromedriver").Concat(Process.GetProcessesByName("chromium")).Select(p => p.Id).ToArray();

        [Fact]
        public void OpenInBrowser_RefusesInvalidUrl_OpensServedPage_AndClosingTheTrainerEndsTheBrowser()
        {
            // Chromium will not run as root: there the driver runs as nobody through the script beside this file.
            Environment.SetEnvironmentVariable("SE_CHROMEDRIVER", Environment.UserName != "root" ? "/usr/bin/chromedriver"
                : Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../chromedriver-as-nobody.sh")));
            // Binding port 0 lets the system pick a free port; the probe is stopped at once so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string site = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            var requests = new ConcurrentQueue<string>();
            var server = new HttpListener();
            server.Prefixes.Add(site);
            server.Start();
            // A background thread does not keep the test process alive; GetContext throws once the
            // listener stops, which ends the loop.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = server.GetContext();
                        // Requested paths are kept so the test can confirm that the browser
                        // fetched /login.
                        requests.Enqueue(context.Request.Url.AbsolutePath);
                        byte[] page = Encoding.UTF8.GetBytes("<html><body><input id='user'></body></html>");
                        context.Response.ContentType = "text/html";
                        context.Response.OutputStream.Write(page, 0, page.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { /* the listener was stopped */ }
            }) { IsBackground = true }.Start();

            var before = DriverAndBrowserIds();
            var form = new FormTrainer(Path.GetTempPath());
            try
            {
                form.Show();
                var open = Get<Button>(form, "btnTrainerStartNavigate");
                Assert.Equal(new[] { "Invalid URL" }, Answering("OK", open.PerformClick)); // "http://" as the form starts
                Assert.Empty(DriverAndBrowserIds().Except(before));

                Get<TextBox>(form, "txtTrainerUrl").Text = site + "login";
                Assert.Equal(new[] { "Browser Opened" }, Answering("OK", open.PerformClick));
                Assert.Contains("/login", requests);
                var started = DriverAndBrowserIds().Except(before).ToArray();
                Assert.NotEmpty(started);

                form.Close();
                // Polls for up to 100 × 100 ms, ten seconds, until the started processes have
                // exited.
                for (int i = 0; i < 100 && DriverAndBrowserIds().Intersect(started).Any(); i++) Thread.Sleep(100);
                Assert.Empty(DriverAndBrowserIds().Intersect(started));
            }
            finally
            {
                // Runs when an assertion fails too, and stopping the server ends the serving
                // thread.
                form.Dispose();
                server.Stop();
            }
        }
    }
}
