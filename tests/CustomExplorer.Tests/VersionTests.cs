/*
 * Tests the update check against a local Python HTTP server that serves a version.txt file from a
 * temporary folder. The port comes from the application's own .config file, so the application
 * reaches this server without further setup. The test checks the installer version label, then
 * runs the check three times: with a newer version served, with the current version served, and
 * with the server stopped.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace CustomExplorer.Tests
{
    public class VersionTests
    {
        /// <summary>
        /// Reports whether something accepts TCP connections on the loopback port; a refused
        /// connection shows up as SocketException and gives false.
        /// </summary>
        static bool Up(int port)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Dispose();
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        static string Check(App app)
        {
            // The answer task is taken before the click so the message box raised by the check
            // cannot be missed.
            Task<string> box = App.Answer();
            Button button = app.Get<Button>("button13");
            button.PerformClick();
            // The button must be disabled right after the click while the check runs, and it
            // counts as finished only when it is enabled again and the message has arrived, within
            // 20000 ms.
            Assert.False(button.Enabled);
            Assert.True(App.WaitFor(() => box.IsCompleted && button.Enabled, 20000));
            return box.Result;
        }

        [Fact]
        public void UpdateCheckFindsNewerSameOrNoVersion()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ce-srv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "version.txt"), "9.0.1\n");
            int port = int.Parse(Regex.Match(File.ReadAllText(typeof(Version).Assembly.Location + ".config"), @"127\.0\.0\.1:(\d+)").Groups[1].Value);
            // Waits up to 60 s for the port to be free, so the server started below is the one the
            // application talks to.
            Assert.True(App.WaitFor(() => !Up(port), 60000), "port in use");
            Process server = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1")
            {
                WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            try
            {
                Assert.True(App.WaitFor(() => Up(port)));
                using (App app = new App())
                {
                    // The file holds "9.0.1\n", so this only passes if the trailing newline is
                    // dropped when the version is read.
                    Assert.True(App.WaitFor(() => Version.vers_update == "9.0.1"));
                    app.Click("button4");
                    app.Call("OpenMenuOnName", "Обновления");
                    Assert.Equal("Версия установщика: 9.0.1", app.Get<Label>("label7").Text);
                    Assert.Equal("Доступна новая версия 9.0.1!", Check(app));
                    // 1.5.1 is the version shown in the change log checked in WindowTests, so
                    // serving it must report that no update was found.
                    File.WriteAllText(Path.Combine(dir, "version.txt"), "1.5.1");
                    Assert.Equal("Обновлений не найдено!", Check(app));
                    server.Kill();
                    server.WaitForExit();
                    // With the server stopped, the failed request must give the same no-update
                    // message.
                    Assert.Equal("Обновлений не найдено!", Check(app));
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the python process and its port are not
                // left behind for the next run.
                if (!server.HasExited) server.Kill();
                server.WaitForExit();
            }
        }
    }
}
