/*
 * Runs searches on the find tab against temporary trees and checks the exact result lists. Make
 * and Many build the trees under app.Dir/t. Start switches to the tab, fills the mode, folder and
 * query boxes, and starts the search with the button or with Enter. Find then waits until
 * button7's Name is back to "Find" and returns the sorted results. Expected paths come from Paths,
 * sorted the same way, so result order never matters. The tests cover threaded and unthreaded
 * search, content filters, stopping, the result limit, the blacklist saved to the cache file,
 * result actions, and the timed cache update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace CustomExplorer.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// This is a relative path. It is read directly and also combined with app.Dir below.
        /// </summary>
        const string Cache = @"Settings\CashFind.cfg";

        /// <summary>
        /// Calling libc mkdir with raw bytes allows a folder name containing a byte that is not
        /// valid UTF-8, which a .NET string path cannot express.
        /// </summary>
        [DllImport("libc")]
        static extern int mkdir(byte[] path, int mode);

        // "dir/file=text" makes a file, "dir" a folder, under app.Dir/t.
        static string Make(App app, params string[] items)
        {
            string root = Path.Combine(app.Dir, "t");
            foreach (string item in items)
            {
                // The item "a/b=text" splits into the path and the text: its parent folder is
                // created and the file written. The item "a/b" has no '=', so the folder itself is
                // created. For "a/x1=" the text is empty, which gives an empty file.
                string[] f = item.Split('=');
                string p = Path.Combine(root, f[0]);
                Directory.CreateDirectory(f.Length > 1 ? Path.GetDirectoryName(p) : p);
                if (f.Length > 1) File.WriteAllText(p, f[1]);
            }
            return root;
        }

        static string[] Paths(string root, params string[] rel)
        {
            // Sorted with the same default comparer as Items, so the two arrays can be compared
            // with Assert.Equal.
            return rel.Select(r => Path.Combine(root, r)).OrderBy(s => s).ToArray();
        }

        static string[] Items(App app)
        {
            return app.Get<ListBox>("listBox1").Items.Cast<string>().OrderBy(s => s).ToArray();
        }

        /// <summary>
        /// Mode is the comboBox1 index. In these tests 0 matches against the path, 1 against the
        /// name, and 2 against file content.
        /// </summary>
        static void Start(App app, int mode, string query, string folder, bool enter = false)
        {
            app.Click("button5");
            app.Get<ComboBox>("comboBox1").SelectedIndex = mode;
            app.Get<TextBox>("textBox2").Text = folder;
            app.Get<TextBox>("textBox1").Text = query;
            if (enter) app.Call("textBox1_KeyUp", null, new KeyEventArgs(Keys.Return));
            else app.Click("button7");
        }

        static string[] Find(App app, int mode, string query, string folder, bool enter = false)
        {
            Start(app, mode, query, folder, enter);
            // While a search runs, button7 has a different Name. The wait allows up to 60 s and
            // then checks that the caption is back to "Начать".
            Assert.True(App.WaitFor(() => app.Get<Button>("button7").Name == "Find", 60000));
            Assert.Equal("Начать", app.Get<Button>("button7").Text);
            return Items(app);
        }

        [Fact]
        public void NameAndPathSearchListExactlyTheMatchesWithAndWithoutThreads()
        {
            // Each mode gets a fresh App, and the checkbox is checked to write
            // SettingsExplorer.MultiTaskFind.
            foreach (bool multi in new[] { true, false })
                using (App app = new App())
                {
                    app.Get<CheckBox>("checkBox19").Checked = multi;
                    Assert.Equal(multi, SettingsExplorer.MultiTaskFind);
                    string r = Make(app, "Alpha/Report.txt=x", "Alpha/notes.md=x", "Beta/report2.log=x", "Beta/Deep/REPORT_dir", "Gamma");
                    // The name match ignores case and includes folders: "Report" finds Report.txt,
                    // report2.log and the REPORT_dir folder, but not notes.md or Gamma.
                    Assert.Equal(Paths(r, "Alpha/Report.txt", "Beta/Deep/REPORT_dir", "Beta/report2.log"), Find(app, 1, "Report", r));
                    // The path query "alpha/" matches the two files inside Alpha but not the Alpha
                    // folder itself, whose path has no trailing slash.
                    Assert.Equal(Paths(r, "Alpha/Report.txt", "Alpha/notes.md"), Find(app, 0, "alpha/", r, true));
                }
        }

        [Fact]
        public void ContentSearchHonoursCaseExtensionSizeAndBinaryFilters()
        {
            using (App app = new App())
            {
                string r = Make(app, "a/Report.txt=Hello World", "a/notes.md=say hello", "b/pic.png=Hello", "b/other.log=nothing", "b/Hello", "b/big.txt=Hello" + new string('x', 1100000), "b/Report_final.TXT=hello");
                app.Get<ComboBox>("comboBox6").SelectedIndex = 0;
                app.Get<ComboBox>("comboBox5").SelectedIndex = 0;
                // With both combos at index 0 the match is case-sensitive and the file of over
                // 1,100,000 bytes is searched. Report_final.TXT contains only lowercase "hello",
                // so it is left out. The b/Hello folder and pic.png never appear.
                Assert.Equal(Paths(r, "a/Report.txt", "b/big.txt"), Find(app, 2, "Hello", r));
                Assert.True(app.Get<Panel>("panel2").Visible);
                app.Get<ComboBox>("comboBox6").SelectedIndex = 1;
                app.Get<ComboBox>("comboBox5").SelectedIndex = 1;
                // With both combos at index 1, case is ignored and big.txt is no longer returned.
                Assert.Equal(Paths(r, "a/Report.txt", "a/notes.md", "b/Report_final.TXT"), Find(app, 2, "HELLO", r));
                app.Get<TextBox>("textBox5").Text = "md";
                Assert.Equal(Paths(r, "a/notes.md"), Find(app, 2, "hello", r));
                app.Get<TextBox>("textBox5").Text = "txt";
                // The extension filter "txt" also keeps Report_final.TXT, so the extension
                // comparison ignores case.
                Assert.Equal(Paths(r, "a/Report.txt", "b/Report_final.TXT"), Find(app, 2, "hello", r));
            }
        }

        [Fact]
        public void EmptyQueryOrMissingFolderSearchesNothingAndADrivePickedAfterAPathIsSearched()
        {
            using (App app = new App())
            {
                string r = Make(app, "a/x.txt=x");
                string[] found = Find(app, 1, "x", r);
                Assert.Equal(Paths(r, "a/x.txt"), found);
                Start(app, 1, "", r);
                // An empty query starts nothing. The button name stays "Find" at once, and the
                // previous results stay in the list.
                Assert.Equal("Find", app.Get<Button>("button7").Name);
                Assert.Equal(found, Items(app));
                // The returned task completes with the text of the next message box the app shows.
                Task<string> box = App.Answer();
                Start(app, 1, "x", r + "/missing");
                Assert.StartsWith("Такого пути не существует!", box.Result);
                Assert.Equal("Find", app.Get<Button>("button7").Name);
                Assert.Equal(found, Items(app));

                ComboBox drives = app.Get<ComboBox>("comboBox2");
                app.Get<TextBox>("textBox2").Text = r;
                // A drive is chosen after a path was typed. The search must use the drive root,
                // which is shown by a result outside r. The query "/" in path mode matches every
                // path.
                drives.SelectedItem = "/";
                Assert.Equal("/", drives.SelectedItem);
                app.Get<CheckBox>("checkBox19").Checked = false;
                app.Get<ComboBox>("comboBox1").SelectedIndex = 0;
                app.Get<TextBox>("textBox1").Text = "/";
                app.Click("button7");
                Assert.True(App.WaitFor(() => app.Get<Button>("button7").Name == "Find", 60000));
                Assert.Equal("/", drives.SelectedItem);
                Assert.Contains(Items(app), i => !i.StartsWith(r));
            }
        }

        static string Many(App app, int folders, int files)
        {
            string r = Path.Combine(app.Dir, "t");
            for (int i = 0; i < folders; i++)
                for (int j = 0; j < files; j++)
                    File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(r, "d" + i)).FullName, "needle" + j), "needle");
            return r;
        }

        [Fact]
        public void StopButtonEndsARunningSearchEarly()
        {
            using (App app = new App(() => SettingsExplorer.MaxFind = -1))
            {
                app.Get<CheckBox>("checkBox19").Checked = false;
                ListBox list = app.Get<ListBox>("listBox1");
                Button button = app.Get<Button>("button7");
                string pressed = null;
                // Results keep the message queue busy, so the stop is pressed from a timer tick, as a user's click would come.
                Timer timer = new Timer { Interval = 10 };
                timer.Tick += (s, e) =>
                {
                    // The stop is pressed only once results have appeared. By then the button
                    // caption must read "Остановить", which shows the search is still running.
                    if (list.Items.Count == 0) return;
                    timer.Stop();
                    pressed = button.Text;
                    button.PerformClick();
                };
                timer.Start();
                Start(app, 1, "needle", Many(app, 1, 2000));
                Assert.True(App.WaitFor(() => pressed != null));
                Assert.Equal("Остановить", pressed);
                Assert.Equal("Начать", button.Text);
                int n = list.Items.Count;
                App.Pump(1000);
                // After the stop, at most one more item may arrive within 1 s. The count must also
                // stay below the 2001 items that a full search would list (2000 files plus d0).
                Assert.InRange(list.Items.Count, n, Math.Min(n + 1, 1999));
            }
        }

        [Fact]
        public void MaxFindStopsTheSearchNearTheLimit()
        {
            using (App app = new App())
            {
                app.Get<CheckBox>("checkBox19").Checked = false;
                app.Get<ComboBox>("comboBox3").SelectedItem = "100";
                // Choosing "100" in comboBox3 sets SettingsExplorer.MaxFind.
                Assert.Equal(100, SettingsExplorer.MaxFind);
                int n = Find(app, 1, "needle", Many(app, 1, 3000)).Length;
                // Between 101 and 500 results out of 3000 files: the limit is checked while the
                // search runs, not exactly at the hundredth match.
                Assert.InRange(n, 101, 500);
            }
        }

        [Fact]
        public void UnlistableFolderIsBlacklistedSkippedAndSavedOnClose()
        {
            using (App app = new App())
            {
                app.Get<CheckBox>("checkBox19").Checked = false;
                string r = Make(app, "a/x1=", "b/x2=", "c/x3=", "d/x4=");
                // As root chmod 000 does not stop listing; a name that is not UTF-8 makes Directory.GetDirectories throw.
                Assert.Equal(0, mkdir(Encoding.UTF8.GetBytes(r + "/x").Concat(new byte[] { 0xff, 0 }).ToArray(), 511));
                // .NET reads the invalid byte back as U+FFFD, so that is how the folder's path
                // appears in results and in the blacklist.
                string bad = r + "/x\uFFFD";
                string[] files = Paths(r, "a/x1", "b/x2", "c/x3", "d/x4");
                // The first search lists the bad folder as a name match. Listing its contents
                // throws, so its path is added to BlackList and ChangeBlackList is set.
                Assert.Equal(files.Append(bad).OrderBy(s => s), Find(app, 1, "x", r));
                Assert.Equal(new[] { bad }, app.Get<List<string>>("BlackList"));
                Assert.True(app.Get<bool>("ChangeBlackList"));
                // In the second search the blacklisted folder is skipped entirely, so it is not
                // even listed as a match.
                Assert.Equal(files, Find(app, 1, "x", r));
                // A search folder that cannot be listed, even by root here, is cached once however often it is searched.
                string proc = "/proc/1/fdinfo/";
                Find(app, 1, "x", proc);
                // On a search thread too, the folder is cached and the program goes on.
                app.Get<CheckBox>("checkBox19").Checked = true;
                Find(app, 1, "x", proc);
                // Searched twice, once on each path, proc still appears once in the list, after
                // the bad folder.
                Assert.Equal(new[] { bad, proc }, app.Get<List<string>>("BlackList"));
                app.KeepIcon();
                app.Form.Close();
                // On close, BlackList is written to the cache file one entry per line, in list
                // order.
                Assert.Equal(new[] { bad, proc }, File.ReadAllLines(Path.Combine(app.Dir, Cache)));
            }
        }

        [Fact]
        public void ResultActionsOpenCopyAndShowFilesAndFolders()
        {
            using (App app = new App())
            {
                string r = Make(app, "qdir/qfile.txt=x");
                string dir = Path.Combine(r, "qdir"), file = Path.Combine(dir, "qfile.txt");
                // The folder sorts before its file, so index 0 is the folder and index 1 the file.
                Assert.Equal(new[] { dir, file }, Find(app, 1, "q", r));
                ListBox list = app.Get<ListBox>("listBox1");
                TextBox path = app.Get<TextBox>("textBox3");
                var opened = new List<string>();
                foreach (string item in new[] { file, dir })
                {
                    list.SelectedItem = item;
                    // Ctrl+C on the file made the list restore that index once.
                    if (item == dir) { Assert.Equal(file, list.SelectedItem); list.SelectedItem = item; }
                    app.Call("listBox1_DoubleClick", list, EventArgs.Empty);
                    app.Call("блокнотToolStripMenuItem_Click", null, EventArgs.Empty);
                    app.Call("проводникToolStripMenuItem_Click", null, EventArgs.Empty);
                    // Opening in the file manager targets the folder both for the file (its
                    // containing folder) and for the folder itself. Notepad is opened only for the
                    // file.
                    opened.AddRange(new[] { "explorer: " + dir, "explorer: " + dir });
                    if (item == file) opened.Add("notepad.exe: " + file);
                    Assert.True(App.WaitFor(() => app.Opened().Length == opened.Count));
                    app.Call("скопироватьToolStripMenuItem_Click", null, EventArgs.Empty);
                    // The copy menu item copies the folder, while Ctrl+C in the list copies the
                    // selected item itself.
                    Assert.Equal(dir, Clipboard.GetText());
                    app.Call("listBox1_KeyDown", list, new KeyEventArgs(Keys.Control | Keys.C));
                    Assert.Equal(item, Clipboard.GetText());
                    app.Click("button1");
                    app.Call("открытьЗдесьToolStripMenuItem_Click", null, EventArgs.Empty);
                    // The open-here action puts the folder into textBox3 and switches tabs to
                    // Explorer.
                    Assert.Equal(dir, path.Text);
                    Assert.Equal("Explorer", app.Get<TabControl>("tabControl1").SelectedTab.Name);
                    // The path box is cleared so the next pass cannot pass on the value left from
                    // this one.
                    path.Text = "";
                }
                App.Pump(300);
                // The launches are compared as sorted lists, because they may be recorded in any
                // order.
                Assert.Equal(opened.OrderBy(s => s), app.Opened().OrderBy(s => s));
                // An index copied from the old results is not restored into shorter new ones.
                list.SelectedItem = file;
                list.SelectedItem = file;
                app.Call("listBox1_KeyDown", list, new KeyEventArgs(Keys.Control | Keys.C));
                // Ctrl+C above stored index 1, the file. The new search has only one item, so that
                // index is not restored, and selecting index 0 afterwards still works.
                Assert.Equal(new[] { file }, Find(app, 1, "qfile", r));
                list.SelectedIndex = 0;
            }
        }

        [Fact]
        public void FindTabLoadsTheCacheOnceAndClearButtonDeletesIt()
        {
            using (App app = new App(() => File.WriteAllText(Cache, "/a\n/b")))
            {
                var black = app.Get<List<string>>("BlackList");
                // The cache file already holds "/a" and "/b" at startup, but BlackList stays empty
                // until the find tab is first opened.
                Assert.Empty(black);
                app.Click("button5");
                Assert.Equal("Find", app.Get<TabControl>("tabControl1").SelectedTab.Name);
                Assert.Equal(new[] { "/a", "/b" }, black);
                File.WriteAllText(Cache, "/c");
                app.Click("button5");
                // Changing the file and clicking again leaves the list unchanged, so the cache is
                // read only once.
                Assert.Equal(new[] { "/a", "/b" }, black);
                app.Call("linkLabel9_LinkClicked", null, null);
                Label size = app.Get<Label>("label10");
                Assert.Equal("размер кэша: 2 Б", size.Text);
                Task<string> box = App.Answer(DialogResult.No);
                app.Click("button14");
                Assert.StartsWith("Вы уверены", box.Result);
                // Answering No to the confirmation keeps the cache file.
                Assert.True(File.Exists(Cache));
                box = App.Answer(DialogResult.Yes);
                app.Click("button14");
                // The test waits for the dialog to be answered before checking that the label, the
                // list and the file have all been cleared.
                box.Wait();
                Assert.Equal("размер кэша: 0 Б", size.Text);
                Assert.Empty(black);
                Assert.False(File.Exists(Cache));
            }
        }

        [Fact]
        public void CacheUpdateRunsHourlyAndStopsWhenASearchStarts()
        {
            using (App app = new App(() => { SettingsExplorer.UpdateCashFind = true; SettingsExplorer.LastUpdateCashFind = DateTime.UtcNow.AddMinutes(-30); }))
            {
                Label status = app.Get<Label>("StatusLabel");
                app.Call("StartUpdateCash");
                // With the last update 30 minutes ago nothing starts: the status stays empty and
                // UpdateCashFind.Find stays false.
                Assert.Equal("", status.Text);
                Assert.False(UpdateCashFind.Find);
                SettingsExplorer.LastUpdateCashFind = DateTime.UtcNow.AddMinutes(-61);
                app.Call("StartUpdateCash");
                // With 61 minutes elapsed, the update starts and the status shows the loading
                // text.
                Assert.StartsWith("Подгрузка кэша", status.Text);
                Assert.True(App.WaitFor(() => UpdateCashFind.Find));
                Find(app, 1, "x", Make(app, "x"));
                // Starting a search sets UpdateCashFind.StopFind to 2 while the update is still
                // running.
                Assert.Equal(2, UpdateCashFind.StopFind);
                Assert.True(App.WaitFor(() => !UpdateCashFind.Find));
                Assert.True(App.WaitFor(() => status.Text == "Подгрузка кэша прервана"));
                Assert.True(App.WaitFor(() => status.Text == ""));
                // The update then ends, the status shows it was interrupted and then clears, and
                // no cache file is written.
                Assert.False(File.Exists(Cache));

                // Not interrupted, the walk ends (folder links are not followed) and writes the cache.
                SettingsExplorer.LastUpdateCashFind = DateTime.UtcNow.AddMinutes(-61);
                app.Call("StartUpdateCash");
                Assert.True(App.WaitFor(() => status.Text.StartsWith("Подгрузка кэша завершена"), 120000));
                // The written cache includes /proc/1/fdinfo, the folder that cannot be listed,
                // written without a trailing slash.
                Assert.Contains("/proc/1/fdinfo", File.ReadAllLines(Cache));
            }
        }
    }
}
