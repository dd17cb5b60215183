/*
 * Tests the performance tab and the network-rate code through the App wrapper, which the tests use
 * to reach controls by name, click buttons, call handlers and pump messages. Send drives real
 * loopback traffic so the counters behind the "lo" adapter move, and the adapter tests rely on
 * that. Updates come from timers, so the assertions poll with App.WaitFor under a timeout instead
 * of reading values straight away. Some tests set static SettingsExplorer flags directly, outside
 * any App.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace CustomExplorer.Tests
{
    public class PerformanceTests
    {
        /// <summary>
        /// Pushes exactly the given count of zero bytes through a fresh loopback TCP pair. Port 0
        /// lets the OS pick a free port, which is then read back from LocalEndpoint. Reading runs
        /// on a separate task while this thread writes, because a large write blocks once the
        /// socket buffers fill unless someone drains them.
        /// </summary>
        static void Send(int bytes)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (var client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                using (var server = listener.AcceptTcpClient())
                {
                    // The loop ends once the running total reaches bytes. For 50 << 20 =
                    // 52,428,800 bytes that takes at least 800 reads of up to 65,536 bytes.
                    Task read = Task.Run(() => { byte[] b = new byte[65536]; for (int n = 0; n < bytes;) n += server.GetStream().Read(b, 0, b.Length); });
                    client.GetStream().Write(new byte[bytes], 0, bytes);
                    // The reader is awaited before both ends are disposed, so every byte has
                    // crossed the adapter before Send returns.
                    read.Wait();
                }
            }
            listener.Stop();
        }

        [Fact]
        public void TabShowsUsageEverySecondKeepsFifteenChartPointsAndSwitchesPanels()
        {
            using (App app = new App())
            {
                app.Click("button33");
                var mem = app.Get<Chart>("chart1").Series[0].Points;
                var cpu = app.Get<Chart>("chart2").Series[0].Points;
                Label uptime = app.Get<Label>("label23"), used = app.Get<Label>("label31");
                // The charts are filled by a timer, so the test first waits until both series hold
                // at least one point.
                Assert.True(App.WaitFor(() => cpu.Count > 0 && mem.Count > 0));
                string up = uptime.Text;
                int n = cpu.Count;
                // Both the uptime text and the CPU point count must change within 3 s, which shows
                // the values are refreshed about once a second.
                Assert.True(App.WaitFor(() => uptime.Text != up && cpu.Count > n, 3000));
                Assert.Matches(@"^\d+:\d+:\d+:\d+$", uptime.Text);
                Assert.Matches(@"^[\d.,]+%$", app.Get<Label>("label45").Text);
                Assert.Matches(@"^[\d.,]+ (Б|[КМГ]б) \([\d.,]+ %\)$", app.Get<Label>("label20").Text);
                // Twenty direct calls to the tick handler push both series past 15 points, so
                // trimming has to take place.
                for (int i = 0; i < 20; i++) app.Call("PerformanceTimer_Tick", null, EventArgs.Empty);
                Assert.True(App.WaitFor(() => mem.Count == 15 && cpu.Count == 15));
                DataPoint oldMem = mem[0], oldCpu = cpu[0];
                // A later real tick must drop the point that is currently first. This shows the 15
                // points form a sliding window and do not simply stop growing.
                Assert.True(App.WaitFor(() => !mem.Contains(oldMem) && !cpu.Contains(oldCpu), 3000));
                Assert.Equal((15, 15), (mem.Count, cpu.Count));
                // The text is split on '(' and ' '. For text shaped like "1,5 Гб (37,2 %)" the
                // parts are "1,5", "Гб", "", "37,2", "%)", so index 3 is the percentage. It is
                // parsed in the current culture and must equal the newest memory point.
                Assert.Equal(double.Parse(used.Text.Split('(', ' ')[3]), mem.Last().YValues[0]);

                // After each button is clicked, flowLayoutPanel17 must show exactly one child, the
                // one named by that button's Tag. In flowLayoutPanel18, exactly one tile must
                // carry that Tag with a BackColor blue component of 169.
                foreach (string b in new[] { "button35", "button36", "button34" })
                {
                    app.Click(b);
                    string name = (string)app.Get<Button>(b).Tag;
                    Assert.Equal(new[] { name }, app.Get<FlowLayoutPanel>("flowLayoutPanel17").Controls.Cast<Control>().Where(c => c.Visible).Select(c => c.Name));
                    Assert.Equal(new object[] { name }, app.Get<FlowLayoutPanel>("flowLayoutPanel18").Controls.Cast<Control>().Where(c => c.BackColor.B == 169).Select(c => c.Tag));
                }
            }
        }

        [Fact]
        public void SystemInformationSectionsCollapseAndRefreshRebuildsWithoutDuplicates()
        {
            using (App app = new App())
            {
                app.Click("button33");
                FlowLayoutPanel list = app.Get<FlowLayoutPanel>("flowLayoutPanel20"), tiles = app.Get<FlowLayoutPanel>("flowLayoutPanel18");
                GroupBox group = app.Get<GroupBox>("SystemGroup");
                LinkLabel refresh = null;
                // The links are read again on every call, because a refresh replaces the LinkLabel
                // instances.
                Func<LinkLabel[]> links = () => list.Controls.OfType<LinkLabel>().ToArray();
                // The list is as high as its rows and the group grows with it, so the last row shows.
                Action inside = () =>
                {
                    Assert.InRange(links().Last().Bottom, 0, list.Height);
                    Assert.InRange(list.Bottom, 0, group.DisplayRectangle.Bottom);
                };
                // The expected adapter names come from the same GetAdapters call the app uses.
                // They are sorted so they can be compared with sorted tile and row names.
                string[] adapters = Performance.AdapterNetworkInterface.GetAdapters().Keys.OrderBy(k => k).ToArray();
                Action check = () =>
                {
                    // The headings appear in this fixed order and end with the refresh link. The
                    // processor and GPU headings carry a name after the space, and the memory
                    // heading ends in a space.
                    Assert.Matches(@"^Процессор .+\|Оперативная память \|Графический процессор .+\|Физические диски\|Логические диски\|Сетевое оборудование\|Обновить$", string.Join("|", links().Select(l => l.Text)));
                    // Each of the first six headings names a sibling section control by its text,
                    // and every one of those sections starts collapsed.
                    Assert.All(links().Take(6), l => Assert.False(list.Controls[l.Text].Visible));
                    // Assert.Equal compares whole sequences, so a duplicated Network tile after a
                    // rebuild would make this fail.
                    Assert.Equal(adapters, tiles.Controls.Cast<Control>().Where(c => "Network".Equals(c.Tag)).Select(c => c.Name).OrderBy(k => k));
                    Control net = list.Controls["Сетевое оборудование"];
                    // Rows whose first child is not an adapter name are filtered out. Each adapter
                    // must then appear exactly once.
                    Assert.Equal(adapters, net.Controls.Cast<Control>().Select(p => p.Controls[0].Text).Where(adapters.Contains).OrderBy(k => k));
                    inside();
                };
                // The refresh link is added last, so its appearance within 30 s means the list has
                // been fully built.
                Assert.True(App.WaitFor(() => (refresh = links().FirstOrDefault(l => l.Text == "Обновить")) != null, 30000));
                check();
                LinkLabel cpu = links()[0];
                // Calling the heading handler with the heading as sender expands its section, and
                // a second call collapses it again.
                app.Call("Menu_lb_LinkClicked", cpu, null);
                Assert.True(list.Controls[cpu.Text].Visible);
                inside();
                // The expanded processor section must contain a row whose first label reads "Ядер"
                // and whose second label equals Performance.CPU.CoreCount.
                Assert.Contains(list.Controls[cpu.Text].Controls.Cast<Control>(), p => p.Controls[0].Text == "Ядер" && p.Controls[1].Text == Performance.CPU.CoreCount.ToString());
                app.Call("Menu_lb_LinkClicked", cpu, null);
                Assert.False(list.Controls[cpu.Text].Visible);
                app.Call("Refresh_LinkClicked", refresh, null);
                // The test waits for a refresh link that is a new instance, not the old one.
                // Running check again then shows the list was rebuilt and not appended to.
                Assert.True(App.WaitFor(() => links().Any(l => l.Text == "Обновить" && l != refresh), 30000));
                check();
            }
        }

        [Fact]
        public void AdapterTilesShowSendAndReceiveSpeedEverySecond()
        {
            // RemoveSystemAdapter is cleared through the constructor's action so that the loopback
            // tile "lo" is listed.
            using (App app = new App(() => SettingsExplorer.RemoveSystemAdapter = false))
            {
                FlowLayoutPanel tiles = app.Get<FlowLayoutPanel>("flowLayoutPanel18");
                Assert.True(App.WaitFor(() => tiles.Controls["lo"] != null, 30000));
                // Each Network-tagged tile's Speed label shows the "О:" and "П:" rates, each with
                // a byte unit per second.
                Assert.All(tiles.Controls.Cast<Control>().Where(c => "Network".Equals(c.Tag)), c => Assert.Matches(@"^О:[\d.,]+ (Б|[КМГ]б)/c\. П:[\d.,]+ (Б|[КМГ]б)/c\.$", c.Controls["Speed"].Text));
                Control speed = tiles.Controls["lo"].Controls["Speed"];
                string first = speed.Text;
                bool stop = false;
                // Sends 1 MiB every 50 ms in the background, which is at most about 20 MiB/s. The
                // rate shown must therefore change and land in Кб or Мб.
                Task traffic = Task.Run(() => { while (!stop) { Send(1 << 20); Thread.Sleep(50); } });
                try
                {
                    Assert.True(App.WaitFor(() => speed.Text != first && Regex.IsMatch(speed.Text, @"^О:[\d.,]+ [КМ]б/c\. П:[\d.,]+ [КМ]б/c\.$"), 10000), speed.Text);
                }
                finally { stop = true; traffic.Wait(); }
            }
        }

        [Fact]
        public void EconomyModeStopsUpdatesOnlyWhileHiddenInTray()
        {
            using (App app = new App())
            {
                Assert.True(App.WaitFor(() => app.Get<NotifyIcon>("notifyIcon").ContextMenu != null));
                var points = app.Get<Chart>("chart1").Series[0].Points;
                // In this test ShowCloseWindow is called alternately, and the first call hides the
                // window. With economy mode off the chart keeps growing while hidden.
                app.Call("ShowCloseWindow");
                int n = points.Count;
                Assert.True(App.WaitFor(() => points.Count > n, 3000));
                app.Call("ShowCloseWindow");
                app.Get<CheckBox>("checkBox24").Checked = true;
                app.Call("ShowCloseWindow");
                // The first 500 ms let a tick already in flight finish before the baseline count
                // is taken.
                App.Pump(500);
                n = points.Count;
                App.Pump(2500);
                // With checkBox24 set and the window hidden, no point is added over 2.5 s. Showing
                // the window again brings updates back within 3 s.
                Assert.Equal(n, points.Count);
                app.Call("ShowCloseWindow");
                Assert.True(App.WaitFor(() => points.Count > n, 3000));
            }
        }

        [Fact]
        public void AdapterRateIsBytesPerSecondSinceThePreviousCall()
        {
            SettingsExplorer.RemoveSystemAdapter = false;
            // The first call records the counters that the next call measures against.
            Performance.AdapterNetworkInterface.GetAdapters();
            var watch = Stopwatch.StartNew();
            Send(50 << 20);
            Thread.Sleep(1000);
            var rate = Performance.AdapterNetworkInterface.GetAdapters()["lo"];
            // For example, if 1.25 s elapse, expected is 52,428,800 / 1.25 = 41,943,040 B/s, and
            // every value for "lo" must fall between 0.8 and 1.5 times that.
            double expected = (50 << 20) / watch.Elapsed.TotalSeconds;
            Assert.All(rate, r => Assert.InRange(r, expected * 0.8, expected * 1.5));
        }

        [Fact]
        public void SystemAdapterBoxListsLoopbackOnlyWhenChecked()
        {
            using (App app = new App())
            {
                CheckBox box = app.Get<CheckBox>("checkBox22");
                Func<bool> lo = () => Performance.AdapterNetworkInterface.GetAdapters().ContainsKey("lo");
                // The box starts unchecked and "lo" is missing. Toggling the box changes what
                // GetAdapters returns at once, without waiting for a tick.
                Assert.False(box.Checked || lo());
                box.Checked = true;
                Assert.True(lo());
                box.Checked = false;
                Assert.False(lo());
            }
        }

        [Fact]
        public void RoundByteSwitchesUnitAtEachPowerOf1024()
        {
            using (App app = new App())
            {
                // The unit changes at each power of 1024. For example, 1047552 = 1023 × 1024 stays
                // "1023 Кб", 3L << 19 = 1,572,864 gives 1.5 Мб, and 1L << 41 gives "2 Тб". Writing
                // $"{1.5}" uses the current culture's decimal separator, so the expected text
                // matches the app's formatting.
                foreach (var (bytes, text) in new[] { (0L, "0 Б"), (1023L, "1023 Б"), (1024L, "1 Кб"), (1536L, $"{1.5} Кб"), (1047552L, "1023 Кб"), (1L << 20, "1 Мб"), (3L << 19, $"{1.5} Мб"), (1L << 30, "1 Гб"), (5L << 29, $"{2.5} Гб"), (1L << 41, "2 Тб") })
                    Assert.Equal(text, app.Call("RoundByte", bytes));
            }
        }
    }
}
